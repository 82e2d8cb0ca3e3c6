/*
 * Runs breeding jobs of the Porc application through the same service interfaces the client
 * screens call, each test inside AsClient, which opens a PO database, hosts the listed service
 * types in-process, points the connection string rule at that database and sets a client context
 * of domain 7. Rows are entered as the screens enter them: AddBreedingUnit saves a group, a farm
 * and a breeding unit, and AddSowCareer adds and integrates a sow career whose dates all derive
 * from Entry and Covering, so each expected figure can be worked out from them. Where the service
 * path needs an installed licence a DAL is called with domain 7, and a few steps use raw SQL or a
 * private static method reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Exports;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings;
using Lanlavik.Porc.Core.Breeding.Inputs.CareerInit;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Logs.Entries;
using Lanlavik.Porc.Core.Breeding.Logs.Weanings;
using Lanlavik.Porc.Core.Breeding.NursingRobots;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports.Lookups;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ImportDatabases;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// The Porc breeding data jobs through the client proxies, served in-process by the 036 services, on a PO database
    /// of this machine's PostgreSQL (SQL Server stand-in); every row entered through the services themselves.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class POBreedingJobsTests
    {
        /// <summary>
        /// The service types PorcServices hosts in every AsClient run; the interfaces the tests
        /// reach through ServiceProviderHelper are served by these.
        /// </summary>
        private static readonly Type[] Services =
        {
            typeof(FarmGroupService), typeof(FarmService), typeof(CareerInitService), typeof(SowSheetService), typeof(BatchService),
            typeof(PeriodResultService), typeof(ReturnAnalysisService), typeof(ImportDatabaseServiceStreaming), typeof(BreederService),
            typeof(BreedingUltrasonographyService), typeof(PreferenceService), typeof(BreederDeletionService), typeof(BreedingCoveringService),
            typeof(LogBreedingEntryService), typeof(CullingCauseService), typeof(BreedingReportListService),
            typeof(NursingRobotService), typeof(LogBreedingWeaningService), typeof(SowsGroupService), typeof(ThirdService), typeof(LivestockInventoryService),
        };

        private static readonly DateTime Entry = new DateTime(2026, 1, 5);
        /// <summary>
        /// Every career date hangs on these two: covering 20 days after entry, farrowing 115 days
        /// after covering and weaning 143 days after covering, so the litter is weaned 28 days
        /// after farrowing.
        /// </summary>
        private static readonly DateTime Covering = Entry.AddDays(20);

        /// <summary>A farm group, its farm and a breeding unit, entered as the company screens save them; returns the unit.</summary>
        internal static ProductionUnit AddBreedingUnit(string suffix = "")
        {
            // Names take the suffix, so a second unit, as in the export test, sits in its own
            // group and farm with names of its own.
            var group = new FarmGroup { Id = Guid.NewGuid(), Name = "Groupe" + suffix, FarmGroupType = FarmGroupType.Individual };
            var farm = new Farm { Id = Guid.NewGuid(), FarmGroupId = group.Id, Name = "Ferme" + suffix, Activity = FarmActivity.BreedingPigProduction, IsActive = true, Address = new PostalAddress { Id = Guid.NewGuid(), CountryCodeISO = "FR" } };
            // This site number passes the French site check that FR00ABC fails in the refusal
            // test; the unit's name and site number are the same on every call.
            var unit = new ProductionUnit
            {
                Id = Guid.NewGuid(), FarmId = farm.Id, Name = "Naisseur", SiteNumber = "FR35001", IsMain = true, IsActive = true,
                Activities = new List<ProductionUnitActivity> { ProductionUnitActivity.Breeder }, Address = new PostalAddress { Id = Guid.NewGuid(), CountryCodeISO = "FR" },
            };
            // Saved in dependency order: the farm refers to the group's id and the unit to the
            // farm's id.
            Check(ServiceProviderHelper<IFarmGroupService>.Instance.AddFarmGroup(group));
            Check(ServiceProviderHelper<IFarmService>.Instance.AddFarm(farm));
            // The unit's service passes the installed licence's country (none can be installed here): its DAL, with the country.
            Check(ProductionUnitDal.AddProductionUnit(7, unit, new InstalledLicenceBase { Country = "FR" }));
            return unit;
        }

        /// <summary>A sow's career on the unit (entry, covering, farrowing, weaning), entered and integrated as the career initialisation screen does.</summary>
        private static AnimalCareerInit AddSowCareer(ProductionUnit unit, bool farrowed = true, Action<AnimalCareerInit> change = null)
        {
            // The farm and unit the career services work in.
            var context = new POContext { FarmId = unit.FarmId, ProductionUnitId = unit.Id };
            // Birth 200 days before entry, one parity from EntryParity 0 to LastParity 1, and a
            // litter of 14 born alive and 1 stillborn of which 12 are weaned; later assertions
            // compare their figures with these values.
            var sow = new AnimalCareerInit
            {
                BreederId = Guid.NewGuid(), ProductionUnitId = unit.Id, RegisterNo = "101", AdditionalNo = "FR1234", Sex = Sex.Female, BirthDate = Entry.AddDays(-200),
                EntryDate = Entry, EntryParity = 0, CoveringDate = Covering, FarrowingDate = Covering.AddDays(115), LivebornNumber = 14, StillbornNumber = 1,
                WeaningDate = Covering.AddDays(143), WeanedNumber = 12, LastParity = 1,
            };
            if (!farrowed)
            {
                // An unfarrowed sow keeps only entry and covering, so she is still pregnant when
                // the ultrasonography and covering tests add their events.
                sow.FarrowingDate = sow.WeaningDate = null;
                sow.LivebornNumber = sow.StillbornNumber = sow.WeanedNumber = null;
            }
            // Applied after the unfarrowed reset, so a change can override any field, including
            // the new BreederId each call gives.
            if (change != null)
            {
                change(sow);
            }
            ICareerInitService careers = ServiceProviderHelper<ICareerInitService>.Instance;
            // The career is first stored as entered, for IFIP in the unit's context.
            Check(careers.AddAnimalCareerInit(Specification.IFIP, context, sow));
            // Integration is then asked for by breeder id; a failure of either call stops the test
            // with the service's messages.
            Check(careers.IntegrateAnimalCareerInits(Specification.IFIP, context, new List<Guid> { sow.BreederId }));
            return sow;
        }

        private static void Check(BusinessResult result)
        {
            // Fails the test with every violation message, so a refused service call shows why it
            // was refused.
            Assert.True(result.IsSuccess, result.GetAllViolationMessages());
        }

        /// <summary>Runs the job as a logged-in client of domain 7 on the PO database.</summary>
        private static void AsClient(Action<PODatabase> job)
        {
            // Disposed in reverse order: the connection rule first, then the hosted services, then
            // the database.
            using (var database = new PODatabase())
            using (new PorcServices(Services))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                // Domain 7 here matches the domain the DAL calls and raw inserts below pass
                // explicitly.
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = 7 });
                try
                {
                    job(database);
                }
                finally
                {
                    // Cleared in finally so a failing job does not leave its client context to the
                    // next test.
                    ServiceContextBase.NonWcfContext = null;
                }
            }
        }

        [Fact]
        public void ASowsEventsAreEnteredAndReadBackOnHerSowSheet()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit);
                // The sheet is read back by farm and breeder id through the service, not from the
                // rows.
                BusinessResult<SowSheet> sheet = ServiceProviderHelper<ISowSheetService>.Instance.LoadSow(unit.FarmId, sow.BreederId);

                Check(sheet);
                // The additional number is read as a farm identity, while the register number is
                // read on the unit identity.
                Assert.Equal("FR1234", sheet.Value.FarmIdentity.AdditionalNo);
                SowSheetProductionUnitIdentity identity = sheet.Value.ProductionUnitIdentities.Single();
                Assert.Equal("101", identity.RegisterNo);
                // Entry is held on the unit identity, so BreedingEvents holds only covering,
                // farrowing and weaning.
                Assert.Equal(Entry, Assert.IsType<SowSheetBreedingEntry>(identity.Entry).EventDate);
                Assert.Equal(new[] { BreedingEventKind.Covering, BreedingEventKind.Farrowing, BreedingEventKind.Weaning },
                    sheet.Value.BreedingEvents.OrderBy(e => e.EventDate).Select(e => e.Kind).ToArray());
                Assert.Equal(14, sheet.Value.BreedingEvents.OfType<SowSheetBreedingFarrowing>().Single().LivebornNumber);
                // The career's weaned count reads back as WeanedByNumber.
                Assert.Equal(12, sheet.Value.BreedingEvents.OfType<SowSheetBreedingWeaning>().Single().WeanedByNumber);
            });
        }

        [Fact]
        public void AUnitWhoseSiteNumberBreaksTheFrenchRuleIsRefused()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                // A second unit on the same farm whose site number breaks the French format.
                var other = new ProductionUnit
                {
                    Id = Guid.NewGuid(), FarmId = unit.FarmId, SiteId = Guid.NewGuid(), Name = "Engraisseur", SiteNumber = "FR00ABC", IsActive = true,
                    Activities = new List<ProductionUnitActivity> { ProductionUnitActivity.Breeder }, Address = new PostalAddress { Id = Guid.NewGuid(), CountryCodeISO = "FR" },
                };

                // Added through the DAL with a French licence, the country the unit service would
                // pass.
                BusinessResult added = ProductionUnitDal.AddProductionUnit(7, other, new InstalledLicenceBase { Country = "FR" });

                Assert.Equal(BusinessErrorKindsCore.InvalidFormat, Assert.Single(added.Violations).ErrorKind);
            });
        }

        [Fact]
        public void AGroupStillUsedByAFarmKeepsItsDefaultValuesWhenDeletedWithAnother()
        {
            AsClient(database =>
            {
                IFarmGroupService groups = ServiceProviderHelper<IFarmGroupService>.Instance;
                // Only the first group gets a farm; nothing refers to the second.
                var used = new FarmGroup { Id = Guid.NewGuid(), Name = "Groupe", FarmGroupType = FarmGroupType.Individual };
                var unused = new FarmGroup { Id = Guid.NewGuid(), Name = "Groupe 2", FarmGroupType = FarmGroupType.Individual };
                var farm = new Farm { Id = Guid.NewGuid(), FarmGroupId = used.Id, Name = "Ferme", Activity = FarmActivity.BreedingPigProduction, IsActive = true, Address = new PostalAddress { Id = Guid.NewGuid(), CountryCodeISO = "FR" } };
                var values = new Dictionary<string, string> { { "Kind", "1" } };
                Check(groups.AddFarmGroup(used));
                Check(groups.AddFarmGroup(unused));
                Check(ServiceProviderHelper<IFarmService>.Instance.AddFarm(farm));
                // User default values for the PeriodResult concept stored against the used group.
                Check(DefaultValueDal.Save(7, null, used.Id, null, null, DefaultValueConceptKind.User, "PeriodResult", values));

                // The service returns the ids it kept, here only the group a farm still refers to.
                BusinessResult<List<Guid>> kept = groups.DeleteFarmGroups(new List<Guid> { used.Id, unused.Id });

                Check(kept);
                Assert.Equal(used.Id, Assert.Single(kept.Value));
                // The kept group's default values must survive the deletion asked for in the same
                // call as the other group's.
                Assert.Equal(values, DefaultValueDal.Load(7, null, used.Id, null, null, DefaultValueConceptKind.User, "PeriodResult").Value);
            });
        }

        [Fact]
        public void ASowEnteredWithoutABirthDateIsListedInTheEntryLogAtAgeZero()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                // The career is entered with a birth date; the raw update that follows removes it.
                AnimalCareerInit sow = AddSowCareer(unit);
                // A breeder whose birth date is unknown (the column is nullable).
                database.Scalar("UPDATE PO.Breeder SET BirthDate = NULL WHERE Id = '" + sow.BreederId + "'");
                // Loaded for this unit only, after the sow's BirthDate was set to null.
                BusinessResult<List<LogBreedingEntry>> log = ServiceProviderHelper<ILogBreedingEntryService>.Instance.LoadLogBreedingEntries(
                    new FilterLogBreedingEntry { ProductionUnitIds = new List<Guid> { unit.Id } });

                Check(log);
                LogBreedingEntry entry = log.Value.Single(item => item.BreederId == sow.BreederId);
                Assert.Null(entry.BirthDate);
                // With no birth date the entry age falls to zero rather than making the load fail.
                Assert.Equal(0, entry.EntryAge);
            });
        }

        [Fact]
        public void ACullingCauseCodeImportedTwiceWithoutRepositoryIsCreatedOnce()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                ICullingCauseService causes = ServiceProviderHelper<ICullingCauseService>.Instance;
                // Imported for the farm without a repository, with the code ZZ given twice in one
                // call.
                BusinessResult<Dictionary<string, List<Guid>>> imported = causes.ImportCullingCauses(unit.FarmId, null, new List<string> { "ZZ", "ZZ" }, "fr", "FR", true);

                Check(imported);
                // The duplicated code yields one id, not two.
                Guid id = Assert.Single(imported.Value["ZZ"]);
                BusinessResult<List<CullingCause>> loaded = causes.LoadCullingCauses(unit.FarmId, CullingCausePart.None);
                Check(loaded);
                // Only one cause coded ZZ exists on the farm afterwards, with the id the import
                // returned.
                Assert.Equal(id, Assert.Single(loaded.Value, item => item.Code == "ZZ").Id);
            });
        }

        [Fact]
        public void TheBreederDeletionListsTheUnitsSowsForItsDefaultFilter()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit);
                // The filter ResultUtilBreederDeletionModule starts with (sows only, no output state, 24 months), loaded a page at a time as its Load does.
                var filter = new FilterBreederDeletion { IsSow = true, IsBoar = false, ProductionUnitId = unit.Id, OutputState = OutputState.None, OutputSince = 24, Utilization = Utilization.None };

                // Page size 5000 and no start key load the first page; the reference date is 200
                // days after covering, 57 days after the weaning at day 143.
                PaginatedBusinessResult<Guid?, List<BreederDeletion>> page = ServiceProviderHelper<IBreederDeletionService>.Instance.LoadBreederDeletion(filter, 5000, null, Covering.AddDays(200));

                Check(page);
                BreederDeletion listed = Assert.Single(page.Value);
                Assert.Equal(sow.BreederId, listed.BreederId);
                Assert.Equal("101", listed.RegisterNo);
                // The sow has no tattooing and belongs to one unit only.
                Assert.False(listed.HaveTattooing);
                Assert.False(listed.IsMultiProductionUnit);
                // A null NextKey means the single page held every sow.
                Assert.Null(page.NextKey);
                // The same filter turned to boars finds none, since only a sow was entered.
                filter.IsSow = false;
                filter.IsBoar = true;
                Assert.Empty(ServiceProviderHelper<IBreederDeletionService>.Instance.LoadBreederDeletion(filter, 5000, null, Covering.AddDays(200)).Value);
            });
        }

        [Fact]
        public void AParityDeletedOnTheSheetLeavesNoneOfItsEvents()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit);
                ISowSheetService sheets = ServiceProviderHelper<ISowSheetService>.Instance;

                // Parity 1 is her only parity, from EntryParity 0 to LastParity 1, so deleting it
                // removes every event numbered with it.
                BusinessResult<SowSheet> deleted = sheets.DeleteParity(unit.FarmId, unit.Id, sow.BreederId, 1);

                Check(deleted);
                // Both the sheet returned by the deletion and a fresh load lack the parity's
                // events.
                Assert.DoesNotContain(deleted.Value.BreedingEvents, e => e.Parity == 1);
                Assert.DoesNotContain(sheets.LoadSow(unit.FarmId, sow.BreederId).Value.BreedingEvents, e => e.Kind == BreedingEventKind.Farrowing);
            });
        }

        [Fact]
        public void ACoveredSowsUltrasonographyIsEnteredAndReadBackOnHerSowSheet()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                // An unfarrowed sow, so a scan 28 days after covering falls within her pregnancy.
                AnimalCareerInit sow = AddSowCareer(unit, false);
                var scan = new BreedingUltrasonography { Id = Guid.NewGuid(), BreederId = sow.BreederId, UltrasonographyDate = Covering.AddDays(28), UltrasonographyResult = BreedingEventNature.PositiveUltrasonography,
                    RemarkValues = new RemarkValues { ConceptKind = RemarkConceptKind.Breeding_Ultrasonography, SubConceptKind = RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography } };

                // The first of the three lists holds the scans to add; the third, as the
                // replacement test shows, holds those to delete.
                BusinessResult<BreedingUltrasonographySaved> saved = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.Save(Specification.IFIP, unit.FarmId, unit.Id,
                    new List<BreedingUltrasonography> { scan }, new List<BreedingUltrasonography>(), new List<BreedingUltrasonography>());
                BusinessResult<SowSheet> sheet = ServiceProviderHelper<ISowSheetService>.Instance.LoadSow(unit.FarmId, sow.BreederId);

                Check(saved);
                Check(sheet);
                // The scan is her latest event: covering is at day 0, and entry is held on the
                // identity rather than among the events.
                SowSheetBreedingEvent read = sheet.Value.BreedingEvents.OrderBy(e => e.EventDate).Last();
                Assert.IsType<SowSheetBreedingUltrasonography>(read);
                // The scan reads back with its id, date and result, attached to parity 1.
                Assert.Equal(new object[] { scan.Id, Covering.AddDays(28), BreedingEventNature.PositiveUltrasonography, 1 }, new object[] { read.Id, read.EventDate, read.Nature, read.Parity });
            });
        }

        [Fact]
        public void ASowsUltrasonographyIsReplacedByAnotherInOneSave()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit, false);
                IBreedingUltrasonographyService scans = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance;
                // Builds a positive scan the given number of days after covering.
                Func<int, BreedingUltrasonography> scanOn = day => new BreedingUltrasonography { Id = Guid.NewGuid(), BreederId = sow.BreederId, UltrasonographyDate = Covering.AddDays(day), UltrasonographyResult = BreedingEventNature.PositiveUltrasonography,
                    RemarkValues = new RemarkValues { ConceptKind = RemarkConceptKind.Breeding_Ultrasonography, SubConceptKind = RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography } };
                BreedingUltrasonography first = scanOn(28), second = scanOn(35);
                // The first scan is saved alone, so the next save starts with it stored.
                Check(scans.Save(Specification.IFIP, unit.FarmId, unit.Id, new List<BreedingUltrasonography> { first }, new List<BreedingUltrasonography>(), new List<BreedingUltrasonography>()));

                // One save both adds the scan of day 35 and deletes the one of day 28.
                BusinessResult<BreedingUltrasonographySaved> saved = scans.Save(Specification.IFIP, unit.FarmId, unit.Id,
                    new List<BreedingUltrasonography> { second }, new List<BreedingUltrasonography>(), new List<BreedingUltrasonography> { first });

                Check(saved);
                // Only the second scan is left on the sheet.
                Assert.Equal(second.Id, ServiceProviderHelper<ISowSheetService>.Instance.LoadSow(unit.FarmId, sow.BreederId).Value.BreedingEvents.OfType<SowSheetBreedingUltrasonography>().Single().Id);
            });
        }

        [Fact]
        public void ABreedingLimitSavedForTheDomainIsReadBackAndChecksTheSowsUltrasonography()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit, false);
                IPreferenceService preferences = ServiceProviderHelper<IPreferenceService>.Instance;
                var scan = new BreedingUltrasonography { Id = Guid.NewGuid(), BreederId = sow.BreederId, UltrasonographyDate = Covering.AddDays(28), UltrasonographyResult = BreedingEventNature.PositiveUltrasonography,
                    RemarkValues = new RemarkValues { ConceptKind = RemarkConceptKind.Breeding_Ultrasonography, SubConceptKind = RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography } };

                // The limits screen (InputPreferenceLimitModule) saves and loads the domain's limits through the preference service.
                Check(preferences.UpdatePreferenceBreedingLimit(new PreferenceLimit { CoveringUltrasonIntervalMin = 30, CoveringFarrowingIntervalMax = 120 }));
                // The limits saved just above, a minimum of 30 days from covering to scan and a
                // maximum of 120 days to farrowing, are read back for IFIP.
                PreferenceLimit read = preferences.LoadPreferenceBreedingLimit(Specification.IFIP).Value;
                // A scan at day 28 falls under the 30-day minimum just saved.
                BusinessResult saved = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.Save(Specification.IFIP, unit.FarmId, unit.Id,
                    new List<BreedingUltrasonography> { scan }, new List<BreedingUltrasonography>(), new List<BreedingUltrasonography>());

                // The minimum to farrowing was never saved, so it reads back null.
                Assert.Equal(new int?[] { 30, 120, null }, new[] { read.CoveringUltrasonIntervalMin, read.CoveringFarrowingIntervalMax, read.CoveringFarrowingIntervalMin });
                // The save reports the interval as its only error.
                Assert.Equal(BusinessErrorKindsCore.CoveringUltrasonographyInterval, Assert.Single(saved.AllErrors()).ErrorKind);
            });
        }

        [Fact]
        public void ABatchScheduleIsSavedAndItsBatchHoldsTheSowCoveredInIt()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit);
                // A batch dated on the covering day, the date the sow's covering matches.
                var batch = new Batch { Id = Guid.NewGuid(), Name = "B01", EventDate = Covering, GroupNo = 1 };
                var schedule = new BatchSchedule
                {
                    BatchFarrowing = BatchFarrowing.MixGilts, Increment = BatchScheduleIncrement.SlidingWeek, GroupNumber = 1, RegularInterval = 21, BatchFormat = "B", WeaningAgeRegular = 28, DayOfWeek = DayOfWeek.Monday,
                    Batches = new List<Batch> { batch },
                };
                IBatchService batches = ServiceProviderHelper<IBatchService>.Instance;

                // Saved for the unit in the covering batch schedule mode.
                Check(batches.SaveBatchSchedule(unit.Id, schedule, BatchesManagementMode.CoveringBatchSchedule, 115, 28));
                // Sows are read back for that batch alone.
                BusinessResult<List<BatchSow>> sows = batches.LoadBatchSow(unit.Id, batch.Id);

                Check(sows);
                // The batch holds exactly the sow, with her covering date.
                BatchSow member = Assert.Single(sows.Value);
                Assert.Equal(sow.BreederId, member.BreederId);
                Assert.Equal(Covering, member.CoveringDate);
                // Reloading the schedule with its batches gives back only B01.
                Assert.Equal("B01", Assert.Single(batches.LoadBatchSchedule(Specification.IFIP, unit.Id, BatchPart.Batches).Value.Batches).Name);
            });
        }

        [Fact]
        public void AUnitWithNoSowSendsItsBatchesToTheMobile()
        {
            AsClient(database =>
            {
                // A unit with no sow at all.
                ProductionUnit unit = AddBreedingUnit();
                var batch = new Batch { Id = Guid.NewGuid(), Name = "B01", EventDate = Covering, GroupNo = 1 };
                var schedule = new BatchSchedule
                {
                    BatchFarrowing = BatchFarrowing.MixGilts, Increment = BatchScheduleIncrement.SlidingWeek, GroupNumber = 1, RegularInterval = 21, BatchFormat = "B", WeaningAgeRegular = 28, DayOfWeek = DayOfWeek.Monday,
                    Batches = new List<Batch> { batch },
                };
                // The schedule is saved as in the batch test above, but no career follows it.
                Check(ServiceProviderHelper<IBatchService>.Instance.SaveBatchSchedule(unit.Id, schedule, BatchesManagementMode.CoveringBatchSchedule, 115, 28));
                // The data sent to the mobile holds only this unit, by id.
                var data = new Lanlavik.Porc.Core.Mobility.SendToMobile.MobileProductionUnitData();
                data.ProductionUnits.Add(new Lanlavik.Porc.Core.Mobility.SendToMobile.MobileProductionUnit { Id = unit.Id });
                // Both preference maps are keyed by the unit id, and the management names the same
                // batch mode the schedule was saved with.
                var managements = new Dictionary<Guid, PreferenceBatchesManagement> { { unit.Id, new PreferenceBatchesManagement { BatchesManagementModeValue = (int)BatchesManagementMode.CoveringBatchSchedule } } };
                var averages = new Dictionary<Guid, PreferenceAverageValue> { { unit.Id, new PreferenceAverageValue() } };
                // LoadBatches is private and static; GetMethod returns null if it is renamed or
                // made public, and the call below then fails.
                MethodInfo load = typeof(Lanlavik.Porc.Core.Mobility.MobileSyncService).GetMethod("LoadBatches", BindingFlags.NonPublic | BindingFlags.Static);

                // No sow gives a date and the covering interval and piglet age limits are unset: every batch is sent.
                var sent = (BusinessResult<List<Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding.MobileBatch>>)load.Invoke(null, new object[] { Specification.IFIP, data, managements, averages, new PreferenceLimit(), Covering });

                Check(sent);
                // The schedule's one batch is sent.
                Assert.Equal(batch.Id, Assert.Single(sent.Value).Id);
            });
        }

        [Fact]
        public void AStillbornPigletTattooedOnTheMobileKeepsItsLitter()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AddSowCareer(unit);
                // The only farrowing row, since one career was entered, gives the litter's event
                // id.
                Guid farrowingId = Guid.Parse(database.Scalar("SELECT BreedingEventId FROM PO.BreedingFarrowing").ToString());
                var data = new Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.MobileProductionUnitData();
                // Fifteen tattooings on that farrowing, the first marked stillborn: 14 alive and 1
                // stillborn.
                for (int piglet = 0; piglet < 15; piglet++)
                {
                    data.Tattooings.Add(new Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic.MobileTattooing
                    {
                        Id = Guid.NewGuid(), ProductionUnitId = unit.Id, BreedingEventId = farrowingId, TattooingNo = "T" + piglet, Sex = Sex.Female.GetDataValue(), IsStillborn = piglet == 0,
                    });
                }
                // CheckGenetic is private and static, reached by reflection like LoadBatches.
                MethodInfo check = typeof(Lanlavik.Porc.Core.Mobility.MobileSyncService).GetMethod("CheckGenetic", BindingFlags.NonPublic | BindingFlags.Static);

                // The career's litter has 14 liveborn and 1 stillborn: the mobile's 14 live and 1 stillborn records all pass.
                var result = (BusinessResult)check.Invoke(null, new object[] { 7, data, unit.FarmId, new Lanlavik.Porc.Core.Mobility.SendToMobile.MobileProductionUnit { Id = unit.Id },
                    new PreferenceLimit(), new PreferenceInputFarm(), new PreferenceInputProductionUnit(), new TreatmentReport() });

                Check(result);
                // The check keeps every tattooing, the stillborn one included.
                Assert.Equal(15, data.Tattooings.Count);
            });
        }

        [Fact]
        public void ACoveringSentWithoutItsSowsGroupListIsSavedAgain()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                // Unfarrowed: the sow has only entry and covering.
                AddSowCareer(unit, false);
                // Breeding limits saved for the domain before the covering is loaded and saved.
                Check(ServiceProviderHelper<IPreferenceService>.Instance.UpdatePreferenceBreedingLimit(new PreferenceLimit { CyclesMaxNumber = 12, CoveringsByParityMaxNumber = 3 }));
                IBreedingCoveringService coverings = ServiceProviderHelper<IBreedingCoveringService>.Instance;
                // Loaded over the covering day alone, which holds only the career's covering.
                BusinessResult<BreedingCoveringLoaded> loaded = coverings.LoadBreedingCoverings(unit.Id, new FilterPeriod { DateFrom = Covering, DateTo = Covering });
                Check(loaded);
                BreedingCovering covering = Assert.Single(loaded.Value.Coverings);
                // A covering deserialized without SowsGroupIds skips the constructor, so its list is null.
                covering.SowsGroupIds = null;

                // Saved back in the second of the three lists; the save must succeed though
                // SowsGroupIds is null.
                Check(coverings.SaveBreedingCoverings(Specification.IFIP, unit.FarmId, unit.Id, new List<BreedingCovering>(), new List<BreedingCovering> { covering }, new List<BreedingCovering>()));
            });
        }

        [Fact]
        public void TheSowsToCoverReportPagesThroughEverySow()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                // The sow weaned first comes first in the report's order but has the greater id.
                AnimalCareerInit first = AddSowCareer(unit, change: sow => sow.BreederId = new Guid("99999999-9999-9999-9999-999999999999"));
                // Her own numbers and a weaning 7 days later put this sow second in the report's
                // order while her id is the smaller.
                AnimalCareerInit second = AddSowCareer(unit, change: sow =>
                {
                    sow.BreederId = new Guid("11111111-1111-1111-1111-111111111111");
                    sow.RegisterNo = "102";
                    sow.AdditionalNo = "FR1235";
                    sow.WeaningDate = sow.WeaningDate.Value.AddDays(7);
                });
                var read = new List<Guid>();
                // No key asks for the first page.
                Guid? key = null;
                do
                {
                    // One sow a page, each next page asked with the key of the previous one.
                    PaginatedBusinessResult<Guid?, List<BreedingReportSowToCover>> page = ServiceProviderHelper<IBreedingReportListService>.Instance.LoadSowsToCover(unit.Id, 1, key);
                    Check(page);
                    read.AddRange(page.Value.Select(s => s.Id));
                    key = page.NextKey;
                }
                while (key != null);

                // Both lists are sorted by id, so only which sows were read counts: a page skipped
                // or repeated makes them differ.
                Assert.Equal(new[] { first.BreederId, second.BreederId }.OrderBy(id => id), read.OrderBy(id => id));
            });
        }

        [Fact]
        public void TheLivestockInventoryPagesThroughEverySow()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit first = AddSowCareer(unit);
                // A second sow with the same dates, her own numbers and a new BreederId.
                AnimalCareerInit second = AddSowCareer(unit, change: sow =>
                {
                    sow.RegisterNo = "102";
                    sow.AdditionalNo = "FR1235";
                });
                // The inventory is taken on the covering day, after both sows entered.
                var filter = new FilterLivestockInventory { ProductionUnitId = unit.Id, Date = Covering };
                var read = new List<Guid>();
                Guid? key = null;
                do
                {
                    // One sow a page, each next page asked from the key of the previous one.
                    PaginatedBusinessResult<Guid?, List<AnimalLivestockInventory>> page = ServiceProviderHelper<ILivestockInventoryService>.Instance.LoadLivestockInventoryAnimals(Guid.Empty, filter, key, 1, DateTime.Today);
                    Check(page);
                    read.AddRange(page.Value.Select(s => s.BreederId));
                    // Each page's key asks for the next; the loop also stops after 3 reads, so a
                    // key that never comes back null cannot loop forever, and a third read still
                    // fails the assertion.
                    key = page.NextKey;
                }
                while (key != null && read.Count < 3);

                Assert.Equal(new[] { first.BreederId, second.BreederId }.OrderBy(id => id), read.OrderBy(id => id));
            });
        }

        [Fact]
        public void TheWeaningLogFilteredByOperatorLeavesOutArtificialWeanings()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                // A nursing robot added to the unit, which the artificial weaning refers to.
                var robot = new NursingRobot { Id = Guid.NewGuid(), Code = "R1", Name = "Robot", Visible = true };
                Check(ServiceProviderHelper<INursingRobotService>.Instance.AddNursingRobot(unit.Id, robot));
                // Ten piglets adopted on the covering day and ten weaned 28 days later at an
                // average age of 28.
                var weaning = new ArtificialWeaning { Id = Guid.NewGuid(), NursingRobotId = robot.Id, AdoptionDate = Covering, WeaningDate = Covering.AddDays(28), AdoptedNumber = 10, WeanedByNumber = 10, WeanedAverageAge = 28 };
                // The weaning service reads the installed licence's preferences (none can be installed here): its DAL.
                Check(ArtificialWeaningDal.AddArtificialWeaning(7, unit.Id, weaning));
                ILogBreedingWeaningService logs = ServiceProviderHelper<ILogBreedingWeaningService>.Instance;
                var filter = new FilterLogBreedingWeaning { ProductionUnitIds = new List<Guid> { unit.Id } };
                // Without an operator filter the log holds the artificial weaning.
                Assert.Equal(weaning.Id, Assert.Single(logs.LoadLogBreedingWeanings(filter).Value).Id);

                // An artificial weaning has no operator, so a log of one operator's weanings leaves it out.
                filter.OperatorThirdIds = new List<Guid> { Guid.NewGuid() };
                BusinessResult<List<LogBreedingWeaning>> byOperator = logs.LoadLogBreedingWeanings(filter);

                Check(byOperator);
                Assert.Empty(byOperator.Value);
            });
        }

        [Fact]
        public void PeriodResultsAndTheReturnAnalysisAreComputedOverTheSowsEvents()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AddSowCareer(unit);
                // Results are taken as of 200 days after covering, past the weaning at day 143.
                DateTime today = Covering.AddDays(200);
                // Column 1 covers entry through that date for the one unit; the results come back
                // keyed by ColumnNo.
                var column = new FilterPeriodResultColumn { ColumnNo = 1, Kind = PeriodResultKind.Filter, DateFrom = Entry, DateTo = today, SowFilterResult = new SowFilterResult { ProductionUnitIds = new List<Guid> { unit.Id } } };
                // The return analysis covers the same period for the same unit.
                var filter = new FilterReturnAnalysis { ProductionUnitIds = new List<Guid> { unit.Id }, DateFrom = Entry, DateTo = today };


                BusinessResult<Dictionary<int, List<PeriodResultCriterion>>> period = ServiceProviderHelper<IPeriodResultService>.Instance.LoadG3TPeriodResults(Specification.IFIP, new FilterPeriodResult { FilterPeriodResultColumns = new List<FilterPeriodResultColumn> { column } }, BreedingCalculationKind.IFIP, null, Guid.NewGuid(), today);
                // The analysis is loaded for the farm with the same reference date.
                BusinessResult<ReturnAnalysisLoaded> analysis = ServiceProviderHelper<IReturnAnalysisService>.Instance.LoadCoveringAnalysisResult(Specification.IFIP, Guid.Empty, unit.FarmId, filter, today);

                Check(period);
                // The column holds one criterion, which ends on the weaning, 143 days after
                // covering.
                PeriodResultCriterion criterion = Assert.Single(period.Value[1]);
                // The period ends on the unit's last event (the weaning); one gilt entered, first farrowing at 335 days of age after 115 days pregnant, 14 born alive, 12 weaned at 28 days.
                Assert.Equal(Covering.AddDays(143), criterion.EndDate);
                Assert.Equal(1, criterion.NumberEntriesFemale);
                // 335 is the 200 days before entry plus 20 to covering plus 115 to farrowing; 28
                // is the weaning at day 143 less the farrowing at day 115.
                Assert.Equal(new decimal?[] { 335, 115, 14, 12, 28 }, new[] { criterion.FarrowingFirstParityAverageAge, criterion.AveragePregnancyDuration, criterion.NumberLiveBornPerFarrowing, criterion.NumberTotalWeanedByPerWeaning, criterion.TotalWeanedByAverageAge });
                // The analysis counts her covering in the period, qualified (she farrowed), with no return on it.
                Check(analysis);
                // Each figure is found by its criterion id, and Single fails if one is missing or
                // repeated.
                Assert.Equal(new decimal?[] { 1, 1, 0 }, new[] { Result.ReturnAnalysisCoveringNumber, Result.ReturnAnalysisQualifiedCoveringNumber, Result.ReturnAnalysisCoveringOnCoveringNumber }
                    .Select(id => analysis.Value.CoveringAnalysisResults.Single(r => r.CriteriaId == id).Number).ToArray());
            });
        }

        [Fact]
        public void ASowsGroupWhoseNewMembersAreRefusedKeepsItsSows()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit);
                // A group created already holding the sow.
                var group = new SowsGroup { Id = Guid.NewGuid(), ProductionUnitId = unit.Id, Code = "G1", Name = "Groupe 1", SowsGroupType = SowsGroupType.Normal, IsActive = true,
                    SowsGroupSows = new List<SowsGroupSow> { new SowsGroupSow { Id = sow.BreederId } } };
                ISowsGroupService groups = ServiceProviderHelper<ISowsGroupService>.Instance;
                Check(groups.AddSowsGroup(group));

                // The replacing list holds a sow the unit does not know: the add is refused, so the clear before it must not stay.
                BusinessResult replaced = groups.AddSowsOfSowsGroup(unit.Id, group.Id, new List<SowsGroupSow> { new SowsGroupSow { Id = Guid.NewGuid() } }, false);

                Assert.False(replaced.IsSuccess);
                Assert.Equal(sow.BreederId, Assert.Single(groups.LoadSowsGroup(group.Id).Value.SowsGroupSows).Id);
            });
        }

        [Fact]
        public void ASowsCareerInitialisedWithoutABirthDateIsIntegrated()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                var context = new POContext { FarmId = unit.FarmId, ProductionUnitId = unit.Id };
                // The birth date is optional on the career initialisation screen: a sow entered and covered, born on an unknown date.
                var sow = new AnimalCareerInit { BreederId = Guid.NewGuid(), ProductionUnitId = unit.Id, RegisterNo = "102", AdditionalNo = "FR1235", Sex = Sex.Female, EntryDate = Entry, EntryParity = 0, CoveringDate = Covering, LastParity = 1 };
                ICareerInitService careers = ServiceProviderHelper<ICareerInitService>.Instance;
                // A career with no birth date, covered but not farrowed, must still be accepted.
                Check(careers.AddAnimalCareerInit(Specification.IFIP, context, sow));

                Check(careers.IntegrateAnimalCareerInits(Specification.IFIP, context, new List<Guid> { sow.BreederId }));
                BusinessResult<SowSheet> sheet = ServiceProviderHelper<ISowSheetService>.Instance.LoadSow(unit.FarmId, sow.BreederId);

                Check(sheet);
                // Integration puts her covering on the sheet at the covering date.
                Assert.Equal(Covering, Assert.Single(sheet.Value.BreedingEvents, e => e.Kind == BreedingEventKind.Covering).EventDate);
            });
        }

        [Fact]
        public void ASowIsExportedToABreedingFileAndImportedBackIntoAnotherFarm()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                AnimalCareerInit sow = AddSowCareer(unit);
                // A second unit in its own group and farm, the target of the import.
                ProductionUnit other = AddBreedingUnit(" 2");
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                IPreferenceService preferences = ServiceProviderHelper<IPreferenceService>.Instance;
                // Breeding limits used by both the export check and the import read.
                PreferenceLimit limit = preferences.LoadPreferenceBreedingLimit(Specification.IFIP).Value;
                // The deployment information is kept and replaced for the export, then restored in
                // finally so later tests see the original.
                ApplicationDescription application = ConfigDeployment._applicationInformations;
                ConfigDeployment.ApplicationInformations = new ApplicationDescription { ApplicationName = "Porc", Version = "5.2.1" };
                try
                {
                    // The export as the export module and ExportBreedingService.ExportData run it after the installed licence's read (its country, FR here).
                    var implementation = new ExportBreedingVsiIfipImplementation();
                    // The farm's units are loaded for domain 7 through the export DAL.
                    List<ExportBreedingProductionUnit> units = ExportBreedingDal.LoadProductionUnits(7, null, unit.FarmId).Value;
                    // The unit's data fall in one format step, whose units and dates then set the
                    // load parameter.
                    ExportBreedingFormatData step = implementation.GetFormatSteps(units, implementation.Filter, DateTime.Today).Single();
                    ExportBreedingLoadParameter load = implementation.GetLoadParameter();
                    load.ProductionUnits = step.ProductionUnitIds;
                    load.MinOutputDate = step.MinOutputDate;
                    load.DataSinceDate = step.DataSinceDate;
                    BusinessResult<ExportBreedingData> data = ExportBreedingDal.LoadData(7, load);
                    Check(data);
                    // The export data carries the configured application version and the French
                    // licence country.
                    data.Value.ApplicationVersion = new Version(ConfigDeployment.ApplicationInformations.Version);
                    data.Value.LicenceCountry = "FR";
                    Check(implementation.CheckData(data.Value, new TreatmentReport(), limit, new Dictionary<RepositoryKind, string>()));
                    // The formatted data is read to text and stored on the step that SendData
                    // writes.
                    using (var reader = new StreamReader(implementation.Writer.FormatData(data.Value)))
                    {
                        step.FormatData = reader.ReadToEnd();
                    }
                    var target = (ExportBreedingVsiIfipTarget)implementation.Target;
                    // Written uncompressed into the test folder, which must then hold exactly one
                    // file.
                    target.IsCompress = false;
                    target.Path = folder;
                    // SendData writes the step's text for its units to the target folder.
                    Check(implementation.SendData(target, units, new List<ExportBreedingFormatData> { step }));

                    // The import of the written file, as the import module reads it and loads its tables, into the other farm's unit.
                    string file = Directory.GetFiles(folder).Single();
                    using (var vsi = new ImportBreedingVSIReader())
                    {
                        // The reader takes the files as streams keyed by their path.
                        var streams = new Dictionary<string, Stream> { { file, new MemoryStream(File.ReadAllBytes(file)) } };
                        // Only one site is in the file, so Single takes it.
                        ImportBreedingProductionUnitSelect site = vsi.ReadImportBreedingProductionUnits(streams, CountryCode.France).Value.Single();
                        // The one site read from the file is redirected to the second unit and
                        // farm.
                        site.ProductionUnitId = other.Id;
                        site.FarmId = other.FarmId;
                        // The breeders and events are read for that site, with the IFIP
                        // specification preferences and the limits loaded above.
                        BusinessResult<ImportBreedingReadData> read = vsi.ReadImportBreedingBreeder(streams, new List<ImportBreedingProductionUnitSelect> { site }, CountryCode.France, DateTime.Today,
                            preferences.LoadPreferenceSpecification(Specification.IFIP).Value, limit, false);
                        Check(read);
                        // The file carries her four events in date order: entry, covering,
                        // farrowing, weaning.
                        Assert.Equal(new[] { BreedingEventKind.Entry, BreedingEventKind.Covering, BreedingEventKind.Farrowing, BreedingEventKind.Weaning },
                            read.Value.Events.Values.OrderBy(e => e.EventDate).Select(e => e.EventKind).ToArray());
                        // The read breeders are formatted into rows for domain 7 and the second
                        // farm, then loaded into PO.Breeder by the streaming import.
                        string rows = ImportBreedingRule.FmtBreeder(7, other.FarmId, read.Value.Males.Values.ToList(), read.Value.Females.Values.ToList(), read.Value.Breeds);
                        using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(rows)))
                        {
                            // The streaming import's result must succeed for the rows to count as
                            // loaded.
                            Check(ServiceProviderHelper<IImportDatabaseServiceStreaming>.Instance.ImportTable(new ImportDatabaseStreamParameter { InStream = stream, Schema = "PO", TableName = "Breeder" }).Br);
                        }
                    }
                }
                finally
                {
                    ConfigDeployment.ApplicationInformations = application;
                    // Removed in finally, even when the export or the import fails.
                    Directory.Delete(folder, true);
                }
                // Looked up in the second farm by the additional number the export carried.
                BusinessResult<Breeder> imported = ServiceProviderHelper<IBreederService>.Instance.LoadBreeder(other.FarmId, "FR1234");

                Check(imported);
                // The import creates a new breeder rather than reusing the source id, and keeps
                // her sex and birth date.
                Assert.NotEqual(sow.BreederId, imported.Value.Id);
                Assert.Equal(Sex.Female, imported.Value.Sex);
                Assert.Equal(sow.BirthDate, imported.Value.BirthDate);
            });
        }

        [Fact]
        public void AThirdWhoseDriverADeliveryNamesIsKeptWhenDeleted()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                // A company third with one driver; the delivery below names only that driver.
                var third = new Third { Id = Guid.NewGuid(), ThirdType = ThirdType.Company, Name = "Transports", Address = new PostalAddress { Id = Guid.NewGuid(), CountryCodeISO = "FR" }, RepositoryConceptLinks = new RepositoryConceptLinks() };
                var driver = new ThirdDriver { Id = Guid.NewGuid(), Name = "Chauffeur" };
                third.ThirdDrivers.Add(driver);
                IThirdService thirds = ServiceProviderHelper<IThirdService>.Instance;
                // The third is added to the farm along with its driver.
                Check(thirds.AddThird(unit.FarmId, third));
                // Raw insert of a delivery for domain 7 on the unit, referring to the driver
                // alone.
                database.Scalar("INSERT INTO PO.Delivery (DomainId, Id, ProductionUnitId, ThirdDriverId) VALUES (7, '" + Guid.NewGuid() + "', '" + unit.Id + "', '" + driver.Id + "')");

                // The delivery names only the third's driver: UsedThirds finds it through the third's drivers.
                BusinessResult<List<Guid>> kept = thirds.DeleteThirds(new List<Guid> { third.Id });

                Check(kept);
                // The third is returned as kept, not deleted.
                Assert.Equal(third.Id, Assert.Single(kept.Value));
            });
        }
    }
}
