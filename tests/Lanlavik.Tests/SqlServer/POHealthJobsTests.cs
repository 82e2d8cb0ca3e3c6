/*
 * Drives the pig-farm health services end to end against a fresh PO database for each test.
 * AsClient creates the PODatabase and hosts the listed services in-process. It points the
 * connection-string rule at that database, runs the job as a client of domain 7, then clears the
 * context. The helpers build data in a fixed order: AddBreedingUnit enters group, farm and unit;
 * AddSow enters and integrates a sow; AddSowAndProduct adds reference rows and a farm product and
 * returns an unsaved treatment; AddPartlyWeanedLitterTreatment adds a farrowed sow, a partial
 * weaning and a piglet treatment by SQL. Tests then call a service or DAL and check the results,
 * or query the tables directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.CareerInit;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Exports;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Repositories;
using Lanlavik.Porc.Core.Health.Repositories.Imports;
using Lanlavik.Porc.Core.Health.Results.HealthAnalyses;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// The Porc health data jobs through the client's service calls, served in-process by the 036 services, on a PO
    /// database of this machine's PostgreSQL (SQL Server stand-in); the rows entered through the services themselves.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class POHealthJobsTests
    {
        /// <summary>
        /// The service types handed to PorcServices in AsClient; the helpers and tests reach these
        /// services through ServiceProviderHelper.
        /// </summary>
        private static readonly Type[] Services =
        {
            typeof(FarmGroupService), typeof(FarmService), typeof(CareerInitService),
            typeof(VeterinaryProductService), typeof(BreederHealthTreatmentService),
        };

        /// <summary>
        /// Reference day that every sow date is derived from. Birth is 200 days before it, entry is
        /// on it and covering is 20 days after. A farrowed sow farrows 135 days after it and is
        /// weaned 163 days after it. The treatment tests use offsets from it: 10 days after is
        /// accepted and 1 day before is refused.
        /// </summary>
        private static readonly DateTime Entry = new DateTime(2026, 1, 5);

        /// <summary>A farm group, its farm and a breeding unit, entered as the company screens do; returns the unit.</summary>
        private static ProductionUnit AddBreedingUnit()
        {
            // Every id is a new Guid on each call; the farm points at the group through
            // FarmGroupId and the unit at the farm through FarmId.
            var group = new FarmGroup { Id = Guid.NewGuid(), Name = "Groupe", FarmGroupType = FarmGroupType.Individual };
            var farm = new Farm { Id = Guid.NewGuid(), FarmGroupId = group.Id, Name = "Ferme", Activity = FarmActivity.BreedingPigProduction, IsActive = true, Address = new PostalAddress { Id = Guid.NewGuid(), CountryCodeISO = "FR" } };
            var unit = new ProductionUnit
            {
                Id = Guid.NewGuid(), FarmId = farm.Id, Name = "Naisseur", SiteNumber = "FR35001", IsMain = true, IsActive = true,
                Activities = new List<ProductionUnitActivity> { ProductionUnitActivity.Breeder }, Address = new PostalAddress { Id = Guid.NewGuid(), CountryCodeISO = "FR" },
            };
            // Entered in the order of those links, group then farm; the unit follows through its
            // DAL below.
            Check(ServiceProviderHelper<IFarmGroupService>.Instance.AddFarmGroup(group));
            Check(ServiceProviderHelper<IFarmService>.Instance.AddFarm(farm));
            // The unit's service passes the installed licence's country (none can be installed here): its DAL, with the country.
            Check(ProductionUnitDal.AddProductionUnit(7, unit, new InstalledLicenceBase { Country = "FR" }));
            // The returned unit's FarmId is what later helpers use as the farm of the product and
            // of the health reasons.
            return unit;
        }

        /// <summary>A sow entered on the unit by the career initialisation screen (entered, then integrated); returns her id.</summary>
        private static Guid AddSow(ProductionUnit unit, string registerNo, bool farrowed = false)
        {
            // The context names both the farm and the unit, so the career service files the sow
            // under this unit.
            var context = new POContext { FarmId = unit.FarmId, ProductionUnitId = unit.Id };
            // RegisterNo is the number the search test later looks her up by; AdditionalNo
            // prefixes it, so "101" gives "FR101". She enters at parity 0 and is covered 20 days
            // after entry.
            var sow = new AnimalCareerInit
            {
                BreederId = Guid.NewGuid(), ProductionUnitId = unit.Id, RegisterNo = registerNo, AdditionalNo = "FR" + registerNo, Sex = Sex.Female, BirthDate = Entry.AddDays(-200),
                EntryDate = Entry, EntryParity = 0, CoveringDate = Entry.AddDays(20), LastParity = 0,
            };
            // A farrowed sow gets a full first cycle: 14 born alive 135 days after entry, 10
            // weaned 28 days later, and LastParity 1. AddPartlyWeanedLitterTreatment relies on
            // these 14 piglets to leave 10 after 4 are weaned early.
            if (farrowed)
            {
                sow.FarrowingDate = Entry.AddDays(135);
                sow.LivebornNumber = 14;
                sow.WeaningDate = Entry.AddDays(163);
                sow.WeanedNumber = 10;
                sow.LastParity = 1;
            }
            // Both calls below take the same specification and context; the integration receives
            // the ids of the entries to integrate, here only this sow's BreederId.
            ICareerInitService careers = ServiceProviderHelper<ICareerInitService>.Instance;
            Check(careers.AddAnimalCareerInit(Specification.IFIP, context, sow));
            Check(careers.IntegrateAnimalCareerInits(Specification.IFIP, context, new List<Guid> { sow.BreederId }));
            return sow.BreederId;
        }

        private static void Check(BusinessResult result)
        {
            // Fails the test with the result's violation messages as its text, where
            // PODatabase.Check throws instead.
            Assert.True(result.IsSuccess, result.GetAllViolationMessages());
        }

        /// <summary>Runs the job as a logged-in client of domain 7 on the PO database.</summary>
        private static void AsClient(Action<PODatabase> job)
        {
            // The three usings are disposed in reverse order: the connection-string rule context
            // first, then the hosted services, then the database is dropped.
            using (var database = new PODatabase())
            using (new PorcServices(Services))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(database.ConnectionString)))
            {
                // Domain 7 is also the DomainId that every SQL insert in these tests writes, so
                // service calls and direct rows address the same domain.
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = 7, Language = new CultureInfo("fr-FR") });
                try
                {
                    job(database);
                }
                finally
                {
                    // Runs even when the job throws, so the client context set above does not
                    // carry over to the next test in the collection.
                    ServiceContextBase.NonWcfContext = null;
                }
            }
        }

        /// <summary>
        /// A breeding unit, a sow entered on it and a veterinary product the farm adds (on the product's shipped lists: an
        /// antibiotic class and a unit of the IFIP specification); returns a treatment of the sow with it on the day given.
        /// </summary>
        private static BreederHealthTreatment AddSowAndProduct(PODatabase database, out ProductionUnit unit, DateTime treatmentDate)
        {
            // Class 'A' and health unit 1 are the ids the product below refers to. Linking unit 1
            // to specification 1 puts it on that specification's list. The value Scalar returns
            // for an INSERT is ignored.
            database.Scalar("INSERT INTO PO.TherapeuticClass (Id, IsVaccine, NameResourceId, ShortNameResourceId, DisplayOrder) VALUES ('A', 0, 'Antibiotique', 'ATB', 1)");
            database.Scalar("INSERT INTO PO.HealthUnit (Id, InputUnitFactor, NameResourceId) VALUES (1, 1, 'ml')");
            database.Scalar("INSERT INTO PO.HealthUnitSpecification (HealthUnitId, SpecificationId, DisplayOrder) VALUES (1, 1, 1)");
            // The unit is entered before the sow and the product, since both take its ids.
            unit = AddBreedingUnit();
            Guid sowId = AddSow(unit, "101");
            // The product's own values: a 28-day withdrawal, a dose of 10 in unit 1, route "I",
            // and 3 days at a 24-hour interval in class "A".
            var product = new VeterinaryProduct
            {
                Id = Guid.NewGuid(), Name = "Amoxicilline", ShortName = "AMOX", Visible = true, WithdrawalPeriod = 28, DoseLevel = 10m, HealthUnitId = 1,
                AdministrationRouteId = "I", Duration = 3, MedicationInterval = 24, TherapeuticClassId = "A", RepositoryConceptLinks = new RepositoryConceptLinks(),
            };
            // Added under the unit's farm; AFarmsVeterinaryProductIsFoundByTheCatalogueImport...
            // checks that the farm is read back with it.
            Check(ServiceProviderHelper<IVeterinaryProductService>.Instance.AddVeterinaryProduct(unit.FarmId, Specification.IFIP, product));
            // Returned unsaved, so each caller decides whether to save it or only use its ids. Its
            // dose of 12.5 differs from the product's 10, so a read-back shows the treatment's own
            // value.
            return new BreederHealthTreatment
            {
                Id = Guid.NewGuid(), BreederId = sowId, VeterinaryProductId = product.Id, TreatmentDate = treatmentDate, Kind = TreatmentKind.Curative,
                Nature = TreatmentNature.Individual, DoseLevel = 12.5m, HealthUnitId = 1, AdministrationRouteId = "I", Duration = 3, MedicationInterval = 24, WithdrawalPeriod = 28,
            };
        }

        [Fact]
        public void ASowsHealthTreatmentIsEnteredAndReadBackOnTheTreatmentScreen()
        {
            AsClient(database =>
            {
                ProductionUnit unit;
                // The treatment falls 10 days after the sow's entry, which the save accepts.
                BreederHealthTreatment treatment = AddSowAndProduct(database, out unit, Entry.AddDays(10));

                IBreederHealthTreatmentService service = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance;
                // The new treatment goes in the first list; the other list and the id list are
                // passed empty.
                Check(service.SaveBreederHealthTreatments(Specification.IFIP, unit.Id, new List<BreederHealthTreatment> { treatment }, new List<BreederHealthTreatment>(), new List<Guid>()));
                // Today is set 20 days after entry, later than the treatment; only the Treatment
                // part is loaded.
                BusinessResult<BreederHealthTreatmentLoaded> loaded = service.LoadBreederHealthTreatments(unit.Id, new HealthTreatmentFilter { Today = Entry.AddDays(20) }, BreederHealthTreatmentPart.Treatment);

                Check(loaded);
                // Assert.Single fails on zero or several treatments and returns the only one,
                // which is compared field by field.
                BreederHealthTreatment read = Assert.Single(loaded.Value.Treatments);
                Assert.Equal(treatment.BreederId, read.BreederId);
                Assert.Equal(treatment.VeterinaryProductId, read.VeterinaryProductId);
                Assert.Equal(Entry.AddDays(10), read.TreatmentDate);
                Assert.Equal(12.5m, read.DoseLevel);
                Assert.Equal(TreatmentKind.Curative, read.Kind);
            });
        }

        [Fact]
        public void ATreatmentBeforeTheSowsEntryIsRefusedAndNotStored()
        {
            AsClient(database =>
            {
                ProductionUnit unit;
                // The treatment date is one day before the sow's entry, which the save must
                // refuse.
                BreederHealthTreatment treatment = AddSowAndProduct(database, out unit, Entry.AddDays(-1));

                BusinessResult saved = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance.SaveBreederHealthTreatments(Specification.IFIP, unit.Id,
                    new List<BreederHealthTreatment> { treatment }, new List<BreederHealthTreatment>(), new List<Guid>());

                // The refusal comes back as a result with exactly one violation of the
                // date-before-entry kind, not as an exception.
                Assert.Equal(BusinessErrorKindsCore.Health.BreederHealthTreatmentDateSmallerThanEntryDate, Assert.Single(saved.Violations).ErrorKind);
                // The table is read directly to show that the refused save wrote no row.
                Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM PO.BreederHealthTreatment"));
            });
        }

        [Fact]
        public void ASowThatLeftLastMonthIsFoundByHerNumberForATreatmentWithNoDateYet()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                Guid sowId = AddSow(unit, "101");
                // Her exit (a standard output) on 2 March.
                database.Scalar("INSERT INTO PO.BreedingEvent (DomainId, Id, EventDate, Kind, ProductionUnitId, Nature, Parity, BreederId, IsReal) VALUES (7, '"
                    + Guid.NewGuid() + "', '2026-03-02', 'W', '" + unit.Id + "', 'K', 1, '" + sowId + "', 1)");

                // The search uses register number "101" and a reference day later than her exit.
                // She is still expected back, the only match.
                BusinessResult<List<HealthTreatmentBreeder>> found = ServiceProviderHelper<IBreederHealthTreatmentService>.Instance.LoadBreederHealthTreatmentBreeders(unit.Id, "101", 10, null, new DateTime(2026, 4, 1));

                Check(found);
                Assert.Equal(sowId, Assert.Single(found.Value).Id);
            });
        }

        [Fact]
        public void ACatalogueProductWithoutTherapeuticClassIsReadBackByTheImportAndTheCatalogueScreen()
        {
            AsClient(database =>
            {
                Guid repositoryId = Guid.NewGuid();
                // The catalogue repository row is written by SQL with only its id, country and
                // language.
                database.Scalar("INSERT INTO PO.Repository (Id, CountryId, LanguageId) VALUES ('" + repositoryId + "', 'FR', 'fr')");
                // No TherapeuticClassId is set, which is the case under test.
                var product = new ImportRepositoryVeterinaryProduct { Id = Guid.NewGuid(), Code = "AMX", Name = "Amoxicilline", WithdrawalPeriod = 28 };
                Check(ImportRepositoryVeterinaryProductDal.AddRepositoryVeterinaryProducts(repositoryId, new List<ImportRepositoryVeterinaryProduct> { product }));

                // The same product is read by the import DAL and by the service behind the
                // catalogue screen; both reads must succeed with the class left null.
                BusinessResult<List<ImportRepositoryVeterinaryProduct>> imported = ImportRepositoryVeterinaryProductDal.LoadRepositoryVeterinaryProducts(repositoryId);
                BusinessResult<List<RepositoryVeterinaryProduct>> listed = ServiceProviderHelper<IVeterinaryProductService>.Instance.LoadRepositoryVeterinaryProducts(repositoryId);

                Check(imported);
                Assert.Null(Assert.Single(imported.Value).TherapeuticClassId);
                Check(listed);
                Assert.Equal("AMX", Assert.Single(listed.Value).Code);
            });
        }

        [Fact]
        public void AFarmsVeterinaryProductIsFoundByTheCatalogueImportWithItsFarmAndGroupKind()
        {
            AsClient(database =>
            {
                ProductionUnit unit;
                BreederHealthTreatment treatment = AddSowAndProduct(database, out unit, Entry.AddDays(10));

                // Concepts are looked up by domain and concept id; here the key is the farm
                // product's id in domain 7.
                BusinessResult<List<ImportUserConcept>> concepts = new ImportRepositoryVeterinaryProductManager().LoadUserConcepts(
                    new List<ConceptKey> { new ConceptKey { DomainId = 7, ConceptId = treatment.VeterinaryProductId.Value } });

                Check(concepts);
                ImportUserConcept concept = Assert.Single(concepts.Value);
                Assert.Equal(unit.FarmId, concept.FarmId);
                // Individual is the kind AddBreedingUnit gave the group.
                Assert.Equal(FarmGroupType.Individual, concept.FarmGroupKind);
            });
        }

        [Fact]
        public void ACatalogueUpdateRenamesTheFarmsHealthReasonStronglyLinkedToIt()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddBreedingUnit();
                Guid reasonId = Guid.NewGuid();
                // A farm health reason whose name matches the catalogue's current French text.
                database.Scalar("INSERT INTO PO.HealthReason (DomainId, Id, FarmId, Name, Visible) VALUES (7, '" + reasonId + "', '" + unit.FarmId + "', 'Diarrhee', 1)");
                var catalogueReason = new ImportRepositoryHealthReason { Id = Guid.NewGuid(), Code = "D1", NameResourceId = "HR_D1" };
                // The current and updated catalogues hold the same reason object; only its French
                // resource text changes between them.
                var current = new ImportRepositoryHealthReasonLoaded { HealthReasons = { catalogueReason } };
                current.Resources.Add(new ImportLocalizedResource { Id = "HR_D1", Country = "FR", Language = "fr", Text = "Diarrhee" });
                var updated = new ImportRepositoryHealthReasonLoaded { HealthReasons = { catalogueReason } };
                updated.Resources.Add(new ImportLocalizedResource { Id = "HR_D1", Country = "FR", Language = "fr", Text = "Diarrhee neonatale" });
                // The link ties the catalogue reason to the farm reason of domain 7; IsLocked is
                // set for the strongly linked case the test names.
                var link = new ImportRepositoryConceptLink { RepositoryId = Guid.NewGuid(), RepositoryConceptId = catalogueReason.Id, DomainId = 7, ConceptId = reasonId, IsLocked = true };

                Check(new ImportRepositoryHealthReasonManager().UpdateStrongLinks(current, updated, new List<ImportRepositoryConceptLink> { link }));

                // The farm reason now carries the updated catalogue text.
                Assert.Equal("Diarrhee neonatale", database.Scalar("SELECT Name FROM PO.HealthReason WHERE Id = '" + reasonId + "'"));
            });
        }

        [Fact]
        public void AProductsLongerWithdrawalPeriodLeavesAProtocolLineWithALongerOneAsItIs()
        {
            AsClient(database =>
            {
                ProductionUnit unit;
                Guid productId = AddSowAndProduct(database, out unit, Entry.AddDays(10)).VeterinaryProductId.Value;
                // Two protocols of the unit giving the product, one with a 10-day withdrawal period, the other with 35 days.
                Guid[] protocolIds = { Guid.NewGuid(), Guid.NewGuid() };
                // Paired with protocolIds by index: the first protocol's line gets 10 days and the
                // second's 35.
                int[] periods = { 10, 35 };
                for (int i = 0; i < protocolIds.Length; i++)
                {
                    // Each protocol row and its product line are written by SQL, and each line is
                    // numbered 1 within its protocol.
                    database.Scalar("INSERT INTO PO.HealthProtocol (DomainId, Id, ProductionUnitId, Name, Visible) VALUES (7, '" + protocolIds[i] + "', '" + unit.Id + "', 'Protocole " + i + "', 1)");
                    database.Scalar("INSERT INTO PO.HealthProtocolVeterinaryProduct (DomainId, HealthProtocolId, Id, VeterinaryProductId, DoseLevel, HealthUnitId, Duration, AdministrationRouteId, WithdrawalPeriod) VALUES (7, '"
                        + protocolIds[i] + "', 1, '" + productId + "', 10, 1, 3, 'I', " + periods[i] + ")");
                }
                IVeterinaryProductService products = ServiceProviderHelper<IVeterinaryProductService>.Instance;
                VeterinaryProduct product = products.LoadVeterinaryProduct(productId).Value;
                // The product's period goes from 28 to 30 days, which lies between the two
                // protocol periods.
                product.WithdrawalPeriod = 30;

                Check(products.UpdateVeterinaryProduct(unit.FarmId, Specification.IFIP, product));

                // The 10-day line is raised to the product's 30 days; the 35-day one keeps its own.
                Assert.Equal(new object[] { 30, 35 }, protocolIds.Select(id => database.Scalar("SELECT WithdrawalPeriod FROM PO.HealthProtocolVeterinaryProduct WHERE HealthProtocolId = '" + id + "'")).ToArray());
            });
        }

        /// <summary>
        /// A sow's litter of 14 born alive, 4 of them weaned early (a partial weaning) ten days after the farrowing, then one
        /// treatment of the litter, its piglets not counted; returns the unit.
        /// </summary>
        private static ProductionUnit AddPartlyWeanedLitterTreatment(PODatabase database)
        {
            ProductionUnit unit;
            BreederHealthTreatment treatment = AddSowAndProduct(database, out unit, Entry.AddDays(10));
            Guid sowId = AddSow(unit, "102", true);
            // EnumHelper.GetDataValue yields the value stored for the enum, so the filter matches
            // the Kind column as the integration wrote it.
            object farrowingId = database.Scalar("SELECT Id FROM PO.BreedingEvent WHERE BreederId = '" + sowId + "' AND Kind = '" + EnumHelper.GetDataValue(BreedingEventKind.Farrowing) + "'");
            Guid partialWeaningId = Guid.NewGuid();
            // INSERT ... SELECT copies the unit, the parity and the sow from the farrowing row, so
            // the partial weaning lands on the same litter.
            database.Scalar("INSERT INTO PO.BreedingEvent (DomainId, Id, EventDate, Kind, ProductionUnitId, Nature, Parity, BreederId, IsReal) SELECT 7, '" + partialWeaningId + "', '2026-05-30', '"
                + EnumHelper.GetDataValue(BreedingEventKind.Weaning) + "', ProductionUnitId, '" + EnumHelper.GetDataValue(BreedingEventNature.Partial_Weaning) + "', Parity, BreederId, 1 FROM PO.BreedingEvent WHERE Id = '" + farrowingId + "'");
            // WeanedBy 4 removes 4 of the 14 born alive, leaving 10.
            database.Scalar("INSERT INTO PO.BreedingWeaning (DomainId, BreedingEventId, WeanedBy) VALUES (7, '" + partialWeaningId + "', 4)");
            // The piglet treatment points at the farrowing event, not at the weaning, and stores
            // no piglet count, so the count has to be derived.
            database.Scalar("INSERT INTO PO.PigletHealthTreatment (DomainId, Id, ProductionUnitId, BreedingEventId, VeterinaryProductId, TreatmentDate, TreatmentKind, WithdrawalPeriod, DoseLevel, HealthUnitId, AdministrationRouteId, Duration, MedicationInterval) VALUES (7, '"
                + Guid.NewGuid() + "', '" + unit.Id + "', '" + farrowingId + "', '" + treatment.VeterinaryProductId + "', '2026-06-01', 'C', 28, 2, 1, 'I', 3, 24)");
            return unit;
        }

        [Fact]
        public void APigletTreatmentOfAPartlyWeanedLitterIsExportedWithThePigletsLeft()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddPartlyWeanedLitterTreatment(database);

                // Exports health data of domain 7 for this unit only.
                BusinessResult<ExportHealthData> exported = ExportHealthDal.LoadData(7, new ExportHealthLoadParameter { ProductionUnits = new List<Guid> { unit.Id } });

                Check(exported);
                // 14 born alive minus the 4 weaned early gives the 10 piglets left.
                Assert.Equal(10, Assert.Single(exported.Value.PigletHealthTreatments.Values).PigletNumber);
            });
        }

        [Fact]
        public void ThePigletHealthAnalysisOfAPartlyWeanedLitterCountsThePigletsLeft()
        {
            AsClient(database =>
            {
                ProductionUnit unit = AddPartlyWeanedLitterTreatment(database);

                // The date range covers the whole year of the treatment, and all three flags are
                // set to true.
                BusinessResult<List<PigletHealthTreatmentAnalysis>> analysed = HealthAnalysisDal.LoadPigletHealthAnalysis(7, new List<Guid> { unit.Id }, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), true, true, true);

                Check(analysed);
                // The analysis makes the same subtraction as the export: 14 - 4 = 10.
                Assert.Equal(10, Assert.Single(analysed.Value).PigletNumber);
            });
        }
    }
}
