/*
 * Round-trip and rule tests for the VSI breeding exports. Each round-trip test builds export data
 * in memory, formats it with an export implementation's Writer, and feeds the resulting stream
 * back to the import readers to check what survives. The first import step is always
 * ReadImportBreedingProductionUnits, which returns the site list. The breeding tests then set
 * farm, unit and identification kind on each site before ReadImportBreedingBreeder. Other tests
 * call CheckData or GetFormatSteps directly and inspect how they change the data or the steps. The
 * IRTA test goes further and sends the file to a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars.Exports;
using Lanlavik.Porc.Core.Breeding.Boars.Imports;
using Lanlavik.Porc.Core.Breeding.Boars.Imports.Readers;
using Lanlavik.Porc.Core.Breeding.Exports;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Treatment;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BoarAIVsiExportTests
    {
        // The AI boar export, as the export service formats it, read back: its COORD by the breeding import's site list,
        // its boars by the AI boar import (the pedigree parents are not AI boars and are skipped).
        [Fact]
        public void BoarAIExportReadsBack()
        {
            var farm = new Farm { Name = "EARL Kerlann", Address = new PostalAddress { Address = "1 rue", PostalCode = "29000", CityName = "Quimper" }, ProductionUnits = new List<ProductionUnit> { new ProductionUnit { SiteNumber = "FR12345", IsMain = true } } };
            // Only the father gets a breed code, so FatherBreedCode should come back as "P76"
            // while the mother is written without one.
            var father = new ExportBreedingBreeder { Id = Guid.NewGuid(), AdditionalNo = "FRP000120190001", Sex = Sex.Male, BirthDate = new DateTime(2019, 1, 5), RepositoryBreedCode = "P76" };
            var mother = new ExportBreedingBreeder { Id = Guid.NewGuid(), AdditionalNo = "FRL000220190002", Sex = Sex.Female, BirthDate = new DateTime(2019, 2, 1) };
            // The boar points at the two breeders through FatherId and MotherId; its parents'
            // numbers are expected back as FatherAdditionalNo and MotherAdditionalNo.
            var boar = new ExportBreedingBoarAI { Id = Guid.NewGuid(), AdditionalNo = "FRP000320230003", BirthDate = new DateTime(2023, 4, 2), Name = "Urbain", FatherId = father.Id, MotherId = mother.Id, StartDate = new DateTime(2023, 12, 1), CenterAINumber = "FRCIAX", FarmAINumber = "FR75CIA" };
            var data = new ExportBoarAIData { ApplicationVersion = new Version(5, 2), LicenceCountry = "FR", Farm = farm };
            // Only the boar goes in Boars, while all three animals go in Breeders keyed by id, so
            // exactly one boar is expected back.
            data.Boars.Add(boar);
            data.Breeders[father.Id] = father;
            data.Breeders[mother.Id] = mother;
            data.Breeders[boar.Id] = boar;

            // The one stream returned here feeds both the site read and the boar read below.
            Stream stream = new ExportBoarAIVsiImplementation().Writer.FormatData(data);

            // The file name is a dictionary key with the stream as its value; the country code
            // argument is FR, matching LicenceCountry.
            var units = new ImportBreedingVSIReader().ReadImportBreedingProductionUnits(new Dictionary<string, Stream> { { "VSIGENE_BRT_CIA_12345.xml", stream } }, Lanlavik.Resources.CountryCode.FR);
            Assert.True(units.IsSuccess);
            Assert.Equal("FR", Assert.Single(units.Value).SourceCountry);
            Assert.Equal("12345", units.Value[0].SourceSiteCode);
            Assert.Equal("EARL Kerlann", units.Value[0].SourceSiteName);
            Assert.Equal("Quimper", units.Value[0].CityName);

            using (var reader = new BoarAIVSIReader())
            {
                // Check must succeed on the initialised stream before ReadBoarAIs is asserted.
                reader.Initialize(stream);
                Assert.True(reader.Check().IsSuccess);
                var boars = reader.ReadBoarAIs(new ImportBoarAISetting());
                Assert.True(boars.IsSuccess);
                ImportBoarAIData read = Assert.Single(boars.Value);
                Assert.Equal("FRP000320230003", read.AdditionalNo);
                Assert.Equal("FRP000120190001", read.FatherAdditionalNo);
                Assert.Equal("P76", read.FatherBreedCode);
                Assert.Equal("FRL000220190002", read.MotherAdditionalNo);
                Assert.Equal(new DateTime(2023, 4, 2), read.BirthDate);
                Assert.Equal("Urbain", read.Name);
                // StartDate on the export side is read back as StartProductionDate, and
                // CenterAINumber as CenterAICode.
                Assert.Equal(new DateTime(2023, 12, 1), read.StartProductionDate);
                Assert.Equal("FRCIAX", read.CenterAICode);
                Assert.Equal("FR75CIA", read.FarmAINumber);
            }
        }

        // The breeding-career export, as the export service formats it (ExportBreedingVsiIfipImplementation.Writer), read back
        // by the breeding import: the sow's entry, her covering by the AI boar, her farrowing and her weaning.
        [Fact]
        public void BreedingCareerExportReadsBack()
        {
            var farm = new Farm { Id = Guid.NewGuid(), Name = "EARL Kerlann" };
            var unit = new ProductionUnit { Id = Guid.NewGuid(), FarmId = farm.Id, SiteNumber = "FR12345" };
            var boar = new ExportBreedingBoarAI { Id = Guid.NewGuid(), AdditionalNo = "FRP000320230003", BirthDate = new DateTime(2023, 4, 2), StartDate = new DateTime(2023, 12, 1), CenterAINumber = "FRCIAX", FarmAINumber = "FR75CIA" };
            var sow = new ExportBreedingBreeder { Id = Guid.NewGuid(), AdditionalNo = "FRL000420230004", Sex = Sex.Female, BirthDate = new DateTime(2023, 3, 1) };
            // The career is keyed by the sow's id and starts with an entry on 2023-09-01, the
            // earliest of the four events checked below.
            var career = new ExportBreedingProductionUnitBreeder { Id = sow.Id, Sex = Sex.Female, RegisterNo = "4", Entry = new ExportBreedingEntry { EventDate = new DateTime(2023, 9, 1) } };
            var covering = new ExportBreedingCovering { EventDate = new DateTime(2024, 1, 8), Parity = 1 };
            covering.BoarIds.Add(boar.Id);
            career.BreedingEvents.Add(covering);
            career.BreedingEvents.Add(new ExportBreedingFarrowing { EventDate = new DateTime(2024, 5, 1), Parity = 1, LivebornNumber = 13, StillbornNumber = 1 });
            career.BreedingEvents.Add(new ExportBreedingWeaning { EventDate = new DateTime(2024, 5, 29), Parity = 1, WeanedByNumber = 12, WeanedAverageAge = 28 });
            var data = new ExportBreedingData { ApplicationVersion = new Version(5, 2), LicenceCountry = "FR" };
            data.Farms.Add(farm);
            data.ProductionUnits.Add(unit);
            data.Breeders[sow.Id] = sow;
            data.Breeders[boar.Id] = boar;
            // Careers are grouped first by production unit id, then by breeder id.
            data.ProductionUnitBreeders[unit.Id] = new Dictionary<Guid, ExportBreedingProductionUnitBreeder> { { sow.Id, career } };

            Stream stream = new ExportBreedingVsiIfipImplementation().Writer.FormatData(data);

            // The file name here differs from the one used for the AI boar export; the same
            // dictionary is passed to both reads below.
            var streams = new Dictionary<string, Stream> { { "VSIGTTT_BRT_GTTTP_FR12345.xml", stream } };
            var reader = new ImportBreedingVSIReader();
            var units = reader.ReadImportBreedingProductionUnits(streams, Lanlavik.Resources.CountryCode.FR);
            Assert.True(units.IsSuccess);
            ImportBreedingProductionUnitSelect site = Assert.Single(units.Value);
            // The breeder read takes the site list returned above, with these three fields set on
            // its single site; fresh ids are enough for this test.
            site.FarmId = Guid.NewGuid();
            site.ProductionUnitId = Guid.NewGuid();
            site.IdentificationKind = IdentificationKind.Free;
            // The reference date 2024-06-01 falls after every event in the career, the weaning of
            // 2024-05-29 being the last.
            var read = reader.ReadImportBreedingBreeder(streams, units.Value, Lanlavik.Resources.CountryCode.FR, new DateTime(2024, 6, 1), new PreferenceSpecification(), null, false);

            Assert.True(read.IsSuccess);
            Assert.Empty(read.Value.Errors);
            // Events are sorted by date so that indexes 1 to 3 are the covering (2024-01-08), the
            // farrowing (2024-05-01) and the weaning (2024-05-29).
            var events = read.Value.Events.Values.OrderBy(item => item.EventDate).ToList();
            Assert.Equal(new[] { BreedingEventKind.Entry, BreedingEventKind.Covering, BreedingEventKind.Farrowing, BreedingEventKind.Weaning }, events.Select(item => item.EventKind).ToArray());
            Assert.Equal(new DateTime(2024, 1, 8), events[1].EventDate);
            Assert.Equal("FRP000320230003", events[1].CodeNoBoar1);
            Assert.Equal(13, events[2].LiveBorn);
            Assert.Equal(1, events[2].StillBorn);
            Assert.Equal(12, events[3].WeanedBy);
            Assert.Equal(28, events[3].WeanedAverageAge);
            // Skip(1) leaves out the entry; the covering, farrowing and weaning were all written
            // with Parity 1.
            Assert.All(events.Skip(1), item => Assert.Equal(1, item.EventParityOrigin));
        }

        // A boar read without AI-centre entries gets none from the next animal, skipped as a female, that has some.
        [Fact]
        public void BoarAIReaderKeepsASkippedAnimalsCentresOut()
        {
            string xml = "<VSIGTTT TypeInfo=\"CIA\"><ANI NoNat=\"FRP000320230003\" DateNaiss=\"2023-04-02\" Sexe=\"M\" StatutRep=\"C\"></ANI>"
                + "<ANI NoNat=\"FRL000420230004\" DateNaiss=\"2023-03-01\" Sexe=\"F\" StatutRep=\"C\"><INFOCIA NoCIA=\"FRCIAX\" SousCentre=\"FR75CIA\" Nom=\"Lola\" /></ANI></VSIGTTT>";
            using (var reader = new BoarAIVSIReader())
            {
                reader.Initialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
                var boars = reader.ReadBoarAIs(new ImportBoarAISetting());

                Assert.True(boars.IsSuccess);
                ImportBoarAIData read = Assert.Single(boars.Value);
                Assert.Null(read.Name);
                Assert.Null(read.CenterAICode);
            }
        }

        // The breeding-career export read back with weighings that carry no weight type: they are ignored and the
        // read goes on.
        [Fact]
        public void BreedingImportIgnoresWeighingsWithoutType()
        {
            var farm = new Farm { Id = Guid.NewGuid(), Name = "EARL Kerlann" };
            var unit = new ProductionUnit { Id = Guid.NewGuid(), FarmId = farm.Id, SiteNumber = "FR12345" };
            var sow = new ExportBreedingBreeder { Id = Guid.NewGuid(), AdditionalNo = "FRL000420230004", Sex = Sex.Female, BirthDate = new DateTime(2023, 3, 1) };
            var career = new ExportBreedingProductionUnitBreeder { Id = sow.Id, Sex = Sex.Female, RegisterNo = "4", Entry = new ExportBreedingEntry { EventDate = new DateTime(2023, 9, 1) } };
            career.BreedingEvents.Add(new ExportBreedingFarrowing { EventDate = new DateTime(2024, 5, 1), Parity = 1, LivebornNumber = 13, LivebornTotalWeight = 18.5m });
            career.BreedingEvents.Add(new ExportBreedingWeaning { EventDate = new DateTime(2024, 5, 29), Parity = 1, WeanedByNumber = 12, WeanedAverageAge = 28 });
            var data = new ExportBreedingData { ApplicationVersion = new Version(5, 2), LicenceCountry = "FR" };
            data.Farms.Add(farm);
            data.ProductionUnits.Add(unit);
            data.Breeders[sow.Id] = sow;
            data.ProductionUnitBreeders[unit.Id] = new Dictionary<Guid, ExportBreedingProductionUnitBreeder> { { sow.Id, career } };
            // The text is altered twice: every TypePeses="NV" attribute is removed, and a PESPORTE
            // element with a date and weight but no TypePeses is inserted before each closing CYC
            // tag.
            string xml = new StreamReader(new ExportBreedingVsiIfipImplementation().Writer.FormatData(data)).ReadToEnd()
                .Replace(" TypePeses=\"NV\"", string.Empty).Replace("</CYC>", "<PESPORTE DatePeses=\"2024-05-29\" PdsPeses=\"80\" /></CYC>");

            var streams = new Dictionary<string, Stream> { { "VSIGTTT_BRT_GTTTP_FR12345.xml", new MemoryStream(Encoding.UTF8.GetBytes(xml)) } };
            var reader = new ImportBreedingVSIReader();
            var units = reader.ReadImportBreedingProductionUnits(streams, Lanlavik.Resources.CountryCode.FR);
            units.Value[0].FarmId = Guid.NewGuid();
            units.Value[0].ProductionUnitId = Guid.NewGuid();
            // Same site set-up as in the previous test, done on units.Value[0] without first
            // asserting success.
            units.Value[0].IdentificationKind = IdentificationKind.Free;
            var read = reader.ReadImportBreedingBreeder(streams, units.Value, Lanlavik.Resources.CountryCode.FR, new DateTime(2024, 6, 1), new PreferenceSpecification(), null, false);

            Assert.True(read.IsSuccess);
            // Every event read must have both weight fields null, so neither the stripped
            // weighings nor the added one are turned into weights.
            Assert.All(read.Value.Events.Values, item => { Assert.Null(item.LiveBornWeight); Assert.Null(item.WeanedTotalWeight); });
        }

        // The IFIP checks on careers loaded without the mating before a last abortion or the farrowing before a second
        // weaning: the abortion stays, the two weanings of a parity are still merged, a lone second weaning keeps its age.
        [Fact]
        public void IfipChecksCareersWithoutMatingOrFarrowing()
        {
            var unit = new ProductionUnit { Id = Guid.NewGuid(), SiteNumber = "FR12345" };
            // No farm or breeder records are loaded, only two careers in one unit, so CheckData
            // runs on careers alone.
            var aborted = new ExportBreedingProductionUnitBreeder { Id = Guid.NewGuid(), RegisterNo = "1", Entry = new ExportBreedingEntry { EventDate = new DateTime(2023, 9, 1) } };
            // This abortion has no covering before it in its career.
            var abortion = new ExportBreedingAbortion { EventDate = new DateTime(2024, 2, 1), Parity = 1 };
            aborted.BreedingEvents.Add(abortion);
            var weaned = new ExportBreedingProductionUnitBreeder { Id = Guid.NewGuid(), RegisterNo = "2", Entry = new ExportBreedingEntry { EventDate = new DateTime(2023, 9, 1) } };
            // The first and second weanings of parity 1 come with no farrowing; 4 and 6 piglets
            // are weaned.
            var first = new ExportBreedingWeaning { EventDate = new DateTime(2024, 5, 20), Parity = 1, Nature = BreedingEventNature.FSTSW, WeanedByNumber = 4, WeanedAverageAge = 21 };
            var second = new ExportBreedingWeaning { EventDate = new DateTime(2024, 5, 27), Parity = 1, Nature = BreedingEventNature.SECSTW, WeanedByNumber = 6, WeanedAverageAge = 28 };
            // This weaning of parity 2 is tagged SECSTW but has no first weaning in its parity.
            var lone = new ExportBreedingWeaning { EventDate = new DateTime(2024, 11, 1), Parity = 2, Nature = BreedingEventNature.SECSTW, WeanedByNumber = 10, WeanedAverageAge = 26 };
            weaned.BreedingEvents.AddRange(new[] { first, second, lone });
            var data = new ExportBreedingData { ApplicationVersion = new Version(5, 2), LicenceCountry = "FR" };
            data.ProductionUnits.Add(unit);
            data.ProductionUnitBreeders[unit.Id] = new Dictionary<Guid, ExportBreedingProductionUnitBreeder> { { aborted.Id, aborted }, { weaned.Id, weaned } };

            // The only limit set is a 30-day minimum for the covering, abortion and new-parity
            // interval; the report and repository dictionary start empty.
            var result = new ExportBreedingVsiIfipImplementation().CheckData(data, new TreatmentReport(), new PreferenceLimit { CoveringAbortionNewParityIntervalMin = 30 }, new Dictionary<RepositoryKind, string>());

            Assert.True(result.IsSuccess);
            Assert.False(abortion.IsExclude);
            // The merge adds the counts of the two parity-1 weanings: 4 + 6 = 10, left on the
            // second one.
            Assert.Equal(10, second.WeanedByNumber);
            // The lone weaning keeps its average age of 26 days.
            Assert.Equal(26, lone.WeanedAverageAge);
        }
    

        // The Topigs International export: one file per production unit, holding the breeders gone out in the last 18 months
        // unless every breeder or all the data since a date is asked; the IFIP filter is not its own.
        [Fact]
        public void TopigsInternationalExportGoesUnitByUnit()
        {
            var export = new ExportBreedingVsiTopigsInternationalImplementation();
            var units = new List<ExportBreedingProductionUnit> { new ExportBreedingProductionUnit { Id = Guid.NewGuid() }, new ExportBreedingProductionUnit { Id = Guid.NewGuid() } };
            var today = new DateTime(2024, 6, 1);

            // The default filter asks for neither all breeders nor all data since a date, so the
            // 18-month window applies.
            var steps = export.GetFormatSteps(units, new ExportBreedingVsiTopigsInternationalFilter(), today);
            var all = export.GetFormatSteps(units, new ExportBreedingVsiTopigsInternationalFilter { SendAllBreeder = true }, today);

            // Each step holds exactly one production unit id, and the steps follow the order of
            // the units list.
            Assert.Equal(units.Select(item => item.Id), steps.Select(item => Assert.Single(item.ProductionUnitIds)));
            // With today at 2024-06-01, going back 18 months gives 2022-12-01 as the minimum
            // output date.
            Assert.All(steps, item => Assert.Equal(new DateTime(2022, 12, 1), item.MinOutputDate));
            // With SendAllBreeder set, no output date limit is kept on any step.
            Assert.All(all, item => Assert.Null(item.MinOutputDate));
            // A filter of another export type is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => export.GetFormatSteps(units, new ExportBreedingVsiIfipFilter(), today));
        }

        // The IRTA export: its checks drop a sow without national number and book the piglets of a weaning within a
        // week of its farrowing as removed; the career is written as VSI, sent as "<FileName>.vsi".
        [Fact]
        public void IrtaExportChecksThenWritesVsiFile()
        {
            var farm = new Farm { Id = Guid.NewGuid(), Name = "Granja" };
            var unit = new ProductionUnit { Id = Guid.NewGuid(), FarmId = farm.Id, SiteNumber = "ES12345" };
            var sow = new ExportBreedingBreeder { Id = Guid.NewGuid(), AdditionalNo = "ES0004", Sex = Sex.Female, BirthDate = new DateTime(2023, 3, 1) };
            var unnumbered = new ExportBreedingBreeder { Id = Guid.NewGuid(), Sex = Sex.Female, BirthDate = new DateTime(2023, 3, 1) };
            var career = new ExportBreedingProductionUnitBreeder { Id = sow.Id, RegisterNo = "4", Entry = new ExportBreedingEntry { EventDate = new DateTime(2023, 9, 1) } };
            career.BreedingEvents.Add(new ExportBreedingFarrowing { EventDate = new DateTime(2024, 5, 1), Parity = 1, LivebornNumber = 10 });
            // The weaning comes on 2024-05-05, four days after the farrowing; it weans all 10
            // piglets born alive.
            career.BreedingEvents.Add(new ExportBreedingWeaning { EventDate = new DateTime(2024, 5, 5), Parity = 1, WeanedByNumber = 10 });
            var data = new ExportBreedingData { ApplicationVersion = new Version(5, 2), LicenceCountry = "ES" };
            data.Farms.Add(farm);
            data.ProductionUnits.Add(unit);
            data.Breeders[sow.Id] = sow;
            data.Breeders[unnumbered.Id] = unnumbered;
            data.ProductionUnitBreeders[unit.Id] = new Dictionary<Guid, ExportBreedingProductionUnitBreeder>
            {
                { sow.Id, career },
                { unnumbered.Id, new ExportBreedingProductionUnitBreeder { Id = unnumbered.Id, RegisterNo = "5", Entry = new ExportBreedingEntry { EventDate = new DateTime(2023, 9, 1) } } }
            };
            var export = new ExportBreedingIrtaImplementation();
            var units = new List<ExportBreedingProductionUnit> { new ExportBreedingProductionUnit { Id = unit.Id } };
            // A unique folder under the temp path receives the sent file.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            // CheckData works in place on data, removing the unnumbered sow before the file is
            // formatted.
            Assert.True(export.CheckData(data, new TreatmentReport(), new PreferenceLimit(), new Dictionary<RepositoryKind, string>()).IsSuccess);
            List<ExportBreedingFormatData> steps = export.GetFormatSteps(units, export.Filter, new DateTime(2024, 6, 1));
            // The formatted stream is read to text and stored on the first step, which is what
            // SendData receives to write.
            steps[0].FormatData = new StreamReader(export.Writer.FormatData(data)).ReadToEnd();
            // The export's Target is cast to the IRTA target type to set the folder, the file name
            // and compression.
            var target = (ExportBreedingIrtaTarget)export.Target;
            target.Path = folder;
            target.FileName = "irta";
            // With compression off, the file is written as plain text named after FileName with a
            // ".vsi" extension, so ReadAllText can open it.
            target.IsCompress = false;
            Assert.True(export.SendData(target, units, steps).IsSuccess);

            string written = File.ReadAllText(Path.Combine(folder, "irta.vsi"));
            // The folder is deleted before the content assertions, so a failing assertion below
            // does not leave it behind.
            Directory.Delete(folder, true);
            Assert.Single(data.ProductionUnitBreeders[unit.Id]);
            // The numbered sow's national number must appear in the written file.
            Assert.Contains("NoNat=\"ES0004\"", written);
            Assert.Contains("MbaNbRe=\"10\"", written);
            // The written file must carry 10 for MbaNbRe and 0 for NbSev, matching the 10 born
            // alive and 10 weaned.
            Assert.Contains("NbSev=\"0\"", written);
        }
    }
}
