/*
 * Tests of the breeding import rules. Each test builds import events, tattooings or statements
 * keyed the way the import keys them, passes them to one static ImportBreedingRule method, and
 * then reads back the same objects and collections. The asserts go through the references the test
 * kept, because the rule writes its results into the event objects and into the dictionaries and
 * lists passed in: parity, deletion flag, nature, genealogy links and transfers. Each test makes
 * its own Guids, so no state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.Porc.Core.Common;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class ImportBreedingRuleTests
    {
        // Two sows of the same age whose first imported event is a farrowing (no entry read) both get their parity
        // from their age, whichever comes first in the list.
        [Fact]
        public void FirstFarrowingParityComesFromAgeForEverySow()
        {
            // Both sows are on one farm and have the same birth and farrowing dates, so they are
            // the same age at farrowing and should get the same parity.
            Guid farm = Guid.NewGuid();
            var events = new Dictionary<ImportBreedingEventIndex, ImportBreedingEvent>();
            foreach (Guid sow in new[] { Guid.NewGuid(), Guid.NewGuid() })
            {
                var farrowing = new ImportBreedingEvent { FarmId = farm, BreederId = sow, Sex = Sex.Female, Birthdate = new DateTime(2019, 1, 1), EventDate = new DateTime(2021, 6, 1), EventKind = BreedingEventKind.Farrowing, IsReal = true };
                // The key repeats the event's own farm, sow, date and kind, so each sow has
                // exactly one farrowing entry in the dictionary.
                events.Add(new ImportBreedingEventIndex { FarmId = farm, BreederId = sow, EventDate = farrowing.EventDate.Value, Kind = BreedingEventKind.Farrowing }, farrowing);
            }

            // Remarks, piglet mortalities and tattooings are empty and the fourth argument is
            // null, so only the farrowings feed the parity ranking.
            ImportBreedingRule.RangeRankControl(events, new List<ImportBreedingEventRemarkValue>(), new List<ImportBreedingEventPigletMortalityValue>(), null, new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing>());

            List<int?> parities = events.Values.Where(item => item.EventKind == BreedingEventKind.Farrowing).Select(item => item.EventParity).ToList();
            Assert.Equal(2, parities.Count);
            // The test pins no exact parity. It only requires that the parity is above 1 and is
            // the same for the second sow as for the first.
            Assert.True(parities[0] > 1);
            Assert.Equal(parities[0], parities[1]);
        }

        // A litter whose farrowing is not among the events does not take the previous litter's parity.
        [Fact]
        public void LitterWithoutFarrowingKeepsNoParity()
        {
            Guid farm = Guid.NewGuid(), sow = Guid.NewGuid();
            // The two litters carry distinct fixed event ids and birth dates six months apart.
            var first = new ImportBreedingTattooing { FarmId = farm, MamyBreederId = sow, BreedingEventId = new Guid("00000000-0000-0000-0000-000000000001"), BirthDate = new DateTime(2021, 5, 1), CodeAnimal = "T1", Sex = Sex.Female };
            var second = new ImportBreedingTattooing { FarmId = farm, MamyBreederId = sow, BreedingEventId = new Guid("00000000-0000-0000-0000-000000000002"), BirthDate = new DateTime(2021, 11, 1), CodeAnimal = "T2", Sex = Sex.Female };
            // Only the first litter's birth date is keyed as a farrowing, with parity 3. The
            // second litter's birth date matches no event.
            var events = new Dictionary<ImportBreedingEventIndex, ImportBreedingEvent>
            {
                { new ImportBreedingEventIndex { FarmId = farm, BreederId = sow, EventDate = first.BirthDate, Kind = BreedingEventKind.Farrowing }, new ImportBreedingEvent { EventParity = 3 } }
            };

            // The tattooings are passed latest first. This shows that the parity found for one
            // litter is not carried over to a litter listed before or after it.
            ImportBreedingRule.ControlAndUpdatePaternity(events, new List<ImportBreedingTattooing> { second, first }, new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale>(), new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale>(), new Dictionary<ImportBreedingCrossBreedIndex, ImportBreedingCrossBreed>());

            Assert.Equal(3, first.ParityFarrowing);
            // The test expects 0, not 3, for the litter whose farrowing is absent.
            Assert.Equal(0, second.ParityFarrowing);
        }

        // An AI boar known only by a child's birth date is taken as covering a gestation (114 days) before it, and born
        // the minimum first-covering age (130 days) before that covering.
        [Fact]
        public void BoarAIBirthDateGoesBackFromItsChild()
        {
            // The boar has no birth date of its own, only the child birth date of 2024-05-01.
            var boar = new ImportBreedingStatementMale { BoarAI = true, AdditionalNo = "P0003", ChildBirthDate = new DateTime(2024, 5, 1) };
            // The key sets only the code, with FarmId left at its default, and the code matches
            // the boar's AdditionalNo unpadded.
            var boars = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> { { new ImportBreedingFarmCodeIndex { Code = "P0003" }, boar } };

            // A single production unit using free identification is passed, and the last two
            // arguments are null.
            ImportBreedingRule.UpdateBoarAIBirthDate(boars, new List<ImportBreedingProductionUnitSelect> { new ImportBreedingProductionUnitSelect { IdentificationKind = IdentificationKind.Free } }, null, null);

            // 2024-05-01 minus 244 days (114 + 130) gives 2023-08-31.
            Assert.Equal(new DateTime(2024, 5, 1).AddDays(-114 - 130), boar.BirthDate);
        }

        // An entered boar with no tattooing whose dam is known but whose sire is not still has the dam's own dam
        // linked, as an entered female has.
        [Fact]
        public void EnteredBoarWithOnlyADamGetsItsGrandDamLinked()
        {
            Guid farm = Guid.NewGuid();
            var dam = new ImportBreedingStatementFemale { FarmId = farm, BreederId = Guid.NewGuid(), CodeAnimal = "F1", MamyCodeAnimal = "F0" };
            var grandDam = new ImportBreedingStatementFemale { FarmId = farm, BreederId = Guid.NewGuid(), CodeAnimal = "F0" };
            var females = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale>();
            // Female keys are right-padded to Constants.AdditionalNoMaxLength, while
            // MamyCodeAnimal stays unpadded. The test expects the dam and grand-dam to be found
            // across that difference.
            foreach (var female in new[] { dam, grandDam })
                females.Add(new ImportBreedingFarmCodeIndex { FarmId = farm, Code = female.CodeAnimal.PadRight(Constants.AdditionalNoMaxLength) }, female);
            // IsEntry marks the boar as entered. It has a dam code but no sire code.
            var boar = new ImportBreedingStatementMale { FarmId = farm, BreederId = Guid.NewGuid(), CodeAnimal = "M1", IsEntry = true, MamyCodeAnimal = "F1" };
            var males = new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> { { new ImportBreedingFarmCodeIndex { FarmId = farm, Code = "M1".PadRight(Constants.AdditionalNoMaxLength) }, boar } };

            // An empty tattooing list means the genealogy can come only from the statements.
            var genealogies = ImportBreedingRule.UpdateGenealogy(new List<ImportBreedingTattooing>(), females, males).Value;

            // Genealogy rows are keyed by the child's breeder id and the parent's sex. Sex.Female
            // selects the dam.
            Assert.Equal(dam.BreederId, genealogies[new ImportBreedingGenealogyIndex { BreederId = boar.BreederId, Sex = Sex.Female }].ParentBreederId);
            // The grand-dam link belongs to the dam's row, not to the boar's.
            Assert.Equal(grandDam.BreederId, genealogies[new ImportBreedingGenealogyIndex { BreederId = dam.BreederId, Sex = Sex.Female }].ParentBreederId);
        }

        // Of two coverings read before a sow's first entry only the last is kept, as it is the one that led to it.
        [Fact]
        public void OnlyTheLastCoveringBeforeTheEntryIsKept()
        {
            Guid farm = Guid.NewGuid(), sow = Guid.NewGuid();
            var events = new Dictionary<ImportBreedingEventIndex, ImportBreedingEvent>();
            // Both AFSCoverings fall before the entry of 2024-01-20. The one of 2024-01-10 is the
            // later.
            var firstCovering = new ImportBreedingEvent { EventDate = new DateTime(2024, 1, 3), EventKind = BreedingEventKind.AFSCovering };
            var lastCovering = new ImportBreedingEvent { EventDate = new DateTime(2024, 1, 10), EventKind = BreedingEventKind.AFSCovering };
            foreach (var item in new[] { firstCovering, lastCovering, new ImportBreedingEvent { EventDate = new DateTime(2024, 1, 20), EventKind = BreedingEventKind.Entry } })
            {
                item.FarmId = farm;
                item.BreederId = sow;
                item.CodeAnimal = "S1";
                item.Sex = Sex.Female;
                item.BreedingEventId = Guid.NewGuid();
                // Dates and kinds differ, so the three keys are distinct and all three events go
                // in.
                events.Add(new ImportBreedingEventIndex { FarmId = farm, BreederId = sow, EventDate = item.EventDate.Value, Kind = item.EventKind }, item);
            }

            ImportBreedingRule.EventNatureCalculating(events, new List<ImportBreedingTransfer>(), new List<ImportBreedingEventRemarkValue>(), new List<ImportBreedingEventPigletMortalityValue>(), new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing>());

            // The earlier covering is both flagged IsDelete and dropped from the dictionary, as
            // the count check below shows.
            Assert.True(firstCovering.IsDelete);
            Assert.False(lastCovering.IsDelete);
            // Three events went in and two remain: the entry and the later covering.
            Assert.Equal(2, events.Count);
        }

        // A sow moved on one day from unit A to unit B: her entry into B is read before her output from A, and the two
        // are still linked as one transfer.
        [Fact]
        public void OutputReadAfterTheTransferEntryIsLinkedToIt()
        {
            Guid farm = Guid.NewGuid(), sow = Guid.NewGuid(), unitA = Guid.NewGuid(), unitB = Guid.NewGuid();
            var events = new Dictionary<ImportBreedingEventIndex, ImportBreedingEvent>();
            // The entry into B and the output from A share one date. They differ only in kind and
            // unit, so both keys fit.
            var entryB = new ImportBreedingEvent { BreederId = sow, ProductionUnitId = unitB, EventDate = new DateTime(2024, 3, 1), EventKind = BreedingEventKind.Entry };
            var outputA = new ImportBreedingEvent { BreederId = sow, ProductionUnitId = unitA, EventDate = new DateTime(2024, 3, 1), EventKind = BreedingEventKind.Output };
            // The entry into A on 2024-01-01 gives the sow a stay in A to leave. entryB is added
            // before outputA, so the output is read after the entry.
            foreach (var item in new[] { new ImportBreedingEvent { BreederId = sow, ProductionUnitId = unitA, EventDate = new DateTime(2024, 1, 1), EventKind = BreedingEventKind.Entry }, entryB, outputA })
            {
                item.FarmId = farm;
                item.Sex = Sex.Female;
                item.BreedingEventId = Guid.NewGuid();
                events.Add(new ImportBreedingEventIndex { FarmId = farm, BreederId = sow, EventDate = item.EventDate.Value, Kind = item.EventKind }, item);
            }
            // The rule fills this list, and the test expects exactly one transfer in it.
            var transfers = new List<ImportBreedingTransfer>();

            ImportBreedingRule.EventNatureCalculating(events, transfers, new List<ImportBreedingEventRemarkValue>(), new List<ImportBreedingEventPigletMortalityValue>(), new Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing>());

            Assert.Equal(BreedingEventNature.TransferOutput, outputA.EventNature);
            ImportBreedingTransfer transfer = Assert.Single(transfers);
            // The transfer holds the output id and the entry id, which ties the events of the two
            // units together.
            Assert.Equal(outputA.BreedingEventId, transfer.BreedingEventOutPutId);
            Assert.Equal(entryB.BreedingEventId, transfer.BreedingEventEntryId);
        }
    }
}
