/*
 * Integration tests that start Porc services in-process against a freshly created PO database,
 * drive them through their service interfaces or directly through their DALs, and check the
 * outcome by reading rows back with plain SQL. Almost every test wraps its work in a Farm, which
 * creates the database, hosts the listed service types, routes every connection string to that
 * database and installs a logged-in client of domain 7. Disposing the Farm undoes these steps in
 * reverse. Tests that change process-wide statics, such as the application description, the
 * services params folder or the user directory service, save the old value and put it back in a
 * finally block. The shared xUnit collection keeps these tests from running in parallel with each
 * other while they hold those statics.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Task;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Common.UserDirectories;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Common.Specifications;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.SqlServer
{
    /// <summary>
    /// The PO schema and the Porc data jobs of the common lists, users and views, run through the services in-process
    /// on this machine's PostgreSQL through the SQL Server stand-in.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class POSchemaJobsTests
    {
        /// <summary>
        /// Every client context, DAL call and hand-written row in these tests uses this domain, so
        /// queries that filter by domain find exactly the rows the test wrote.
        /// </summary>
        private const int DomainId = 7;

        /// <summary>The database, the services in-process and a client of the domain logged in, for one test.</summary>
        private sealed class Farm : IDisposable
        {
            /// <summary>
            /// Hosts the service types given to the constructor, so that
            /// ServiceProviderHelper&lt;T&gt;.Instance resolves to them for the rest of the test.
            /// </summary>
            private readonly PorcServices _services;
            /// <summary>
            /// While this context is alive, connection strings resolve to this test's database
            /// instead of a configured one.
            /// </summary>
            private readonly ConnectionStringRuleContext _rule;

            /// <summary>
            /// The database is created first because the rule needs its connection string, and the
            /// client context is set last. With no types given, only direct DAL calls work, as in
            /// the default-value and barn tests.
            /// </summary>
            public Farm(params Type[] services)
            {
                Database = new PODatabase();
                _services = new PorcServices(services);
                _rule = new ConnectionStringRuleContext(new SettableConnectionStringRule(Database.ConnectionString));
                // The current context gives every service call and DAL client C1 and DomainId. A
                // test that needs more, such as a language, replaces it after construction.
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = DomainId });
            }

            public PODatabase Database { get; private set; }

            /// <summary>
            /// The non-WCF context is cleared first so that no later test inherits this client. The
            /// rest is torn down in reverse order of construction, and the database goes last, once
            /// no rule or service can reach it.
            /// </summary>
            public void Dispose()
            {
                ServiceContextBase.NonWcfContext = null;
                _rule.Dispose();
                _services.Dispose();
                Database.Dispose();
            }
        }

        [Fact]
        public void TheDatabaseUpgradeCreatesThePOSchemaOnAnEmptyDatabase()
        {
            // The shared Service section is changed for this test only, with the params folder
            // pointed at the temp directory. The finally block restores it because every other
            // test in the process reads the same section.
            ServiceSection service = SetupParameters.Default.Service;
            string paramsFolder = service.ServicesParamsDirectoryPath;
            service.ServicesParamsDirectoryPath = Path.GetTempPath();
            try
            {
                using (var database = new PostgreSqlDatabase())
                {
                    // This test uses a bare PostgreSqlDatabase and no Farm. The PO initialization
                    // runs by code with a null creation context, so only the data source and the
                    // database name steer it.
                    BusinessResult result = new POServiceApplication().GetDataBaseInitializationByCode(null, PostgreSqlDatabase.DataSource, database.Name);

                    Assert.True(result.IsSuccess, result.GetAllViolationMessages());
                    // An empty PO.UserDirectory shows that the tables were created without seeded
                    // users. A non-null TYPE_ID shows that the PO.TypeTableId table type was
                    // created as well.
                    Assert.Equal(0, database.Scalar("SELECT COUNT(*) FROM PO.UserDirectory"));
                    Assert.NotNull(database.Scalar("SELECT TYPE_ID('PO.TypeTableId')"));
                }
            }
            finally
            {
                service.ServicesParamsDirectoryPath = paramsFolder;
            }
        }
    

        [Fact]
        public void TheDatabaseUpgradeWritesTheReferenceDataOnceOnAnEmptyDatabase()
        {
            // The farm's database was made empty and upgraded as DatabaseService does it (schemas, then the data scripts);
            // a database of an earlier version is upgraded again by the same steps.
            using (var farm = new Farm(typeof(DatabaseService), typeof(SpecificationService), typeof(ResultCriterionService)))
            {
                // The current description is kept so that the finally block can restore it for the
                // other tests.
                ApplicationDescription application = ConfigDeployment._applicationInformations;
                // Code version 5.2.1 paired with the database version 5.2.0 written below leaves
                // the database one version behind, which is what makes IsDatabaseNeedsUpdate
                // return true.
                ConfigDeployment.ApplicationInformations = new ApplicationDescription { ApplicationName = "Porc", Version = "5.2.1", VersionBaseMax = "5.2.1" };
                // These are reference tables that the data scripts fill. Their row counts must not
                // change when the upgrade runs a second time.
                string[] tables = { "PO.Specification", "PO.HealthUnit", "PO.HealthUnitSpecification", "PO.RepositoryEditor", "PO.Partnership", "PO.ResultCriterion", "PO.PreferenceCategory", "IP.Task" };
                // Joins the counts into one comparable string: counts of 4, 0 and 2 give "4 0 2".
                // A single differing table makes the whole string differ.
                Func<string> rows = () => string.Join(" ", tables.Select(table => farm.Database.Scalar("SELECT COUNT(*) FROM " + table)));
                try
                {
                    new SqlHelper(PostgreSqlDatabase.DataSource).AddMetaData(farm.Database.Name, "VersionBase", "5.2.0");
                    // The snapshot is taken after the Farm's own creation and upgrade and before
                    // the forced second upgrade.
                    string written = rows();

                    Assert.True(ServiceProviderHelper<IDatabaseService>.Instance.IsDatabaseNeedsUpdate().Value);
                    // Re-running the upgrade from 5.2.0 replays the data scripts. Equal snapshots
                    // mean the scripts skip rows that already exist instead of inserting them
                    // again.
                    PODatabase.Upgrade(farm.Database.Name);
                    Assert.Equal(written, rows());
                }
                finally
                {
                    ConfigDeployment.ApplicationInformations = application;
                }
                // After the description is restored, the seeded rows are read through the
                // services. This shows the reference data is readable as domain objects, with the
                // IFIP calculation kind and specification 14 present, and not only present as row
                // counts.
                ISpecificationService specifications = ServiceProviderHelper<ISpecificationService>.Instance;
                Assert.Equal(BreedingCalculationKind.IFIP, specifications.LoadSpecification(Specification.IFIP).Value.BreedingCalculation);
                Assert.NotNull(specifications.LoadSpecification(14).Value);
                Assert.Contains(ServiceProviderHelper<IResultCriterionService>.Instance.LoadResultCriterions().Value, criterion => criterion.Id == Result.TauxFecondationParPortee);
            }
        }

        [Fact]
        public void TheDatabaseUpgradeTaskLeavesTheUpgradesOutcomeOnItsQueueTaskAndItsReport()
        {
            // The upgrade task as the task mode hands it over (037 POCoreStartupInitializer), twice: the upgrade of
            // an earlier version stops at the resource export here (SqlClient's bulk copy), and the next task runs it
            // again from the same version.
            using (var farm = new Farm(typeof(DatabaseService)))
            {
                // Replaces the Farm's context with the same client plus the fr-FR language for the
                // task run.
                ServiceContextBase.SetCurrentContext("net.pipe", new ClientContext { ClientId = "C1", DomainId = DomainId, Language = new CultureInfo("fr-FR") });
                ApplicationDescription application = ConfigDeployment._applicationInformations;
                ConfigDeployment.ApplicationInformations = new ApplicationDescription { ApplicationName = "Porc", Version = "5.2.1", VersionBaseMax = "5.2.1" };
                try
                {
                    new SqlHelper(PostgreSqlDatabase.DataSource).AddMetaData(farm.Database.Name, "VersionBase", "5.2.0");
                    var outcomes = new List<string>();
                    // Two runs from the same stored version. The second run shows that a failed
                    // upgrade leaves the database in a state where the next task fails the same
                    // way.
                    for (int run = 0; run < 2; run++)
                    {
                        // A distinct Token per run gives each run its own queue entry, whose id
                        // links the queue status, the task parameter and the report.
                        Guid queued = TaskManagerHelper.AddTaskInQueue(new AddTaskInQueueParameters { TaskId = POTask.UpdateDatabase, DomainId = DomainId, Token = "Run=" + run }).Value;

                        // Runs the queued upgrade task synchronously on this thread, so its status
                        // and report can be checked immediately afterwards.
                        ServiceProviderHelper<IDatabaseService>.Instance.UpdateDatabaseTask(POTask.UpdateDatabase, queued);

                        // The queue entry reads Completed even though the upgrade failed. The task
                        // finished, and the failure is recorded only in the treatment report.
                        Assert.Equal(QueueTaskStatus.Completed, TaskManagerHelper.GetQueueTaskStatus(queued).Value);
                        // The PO.TaskParameter row of this queue entry holds the id of the
                        // treatment report that the run wrote.
                        object report = farm.Database.Scalar("SELECT Parameter FROM PO.TaskParameter WHERE TaskQueueId = '" + queued + "'");
                        // That report must be an UpdateDatabase report in the Failed state.
                        Assert.Equal((int)TreatmentState.Failed, Convert.ToInt32(farm.Database.Scalar("SELECT TreatmentStateId FROM IP.TreatmentReport WHERE TreatmentTypeId = " + (int)POTreatmentType.UpdateDatabase + " AND Id = '" + report + "'")));
                        outcomes.Add((string)farm.Database.Scalar("SELECT Comment FROM IP.TreatmentReport WHERE Id = '" + report + "'"));
                    }

                    // The failure text is the InvalidCastException message. Identical comments
                    // from both runs, with VersionBase still at 5.2.0, show the failed upgrade did
                    // not advance the version, so the second run hit the same point.
                    Assert.Contains(new InvalidCastException().Message, outcomes[0]);
                    Assert.Equal(outcomes[0], outcomes[1]);
                    Assert.Equal("5.2.0", farm.Database.Scalar("SELECT value FROM fn_listextendedproperty('VersionBase', null, null, null, null, null, null)"));
                }
                finally
                {
                    ConfigDeployment.ApplicationInformations = application;
                }
            }
        }

        [Fact]
        public void AViewIsSavedChosenAndListedForItsUser()
        {
            // Only the view service is hosted. The user id is a fresh Guid with no user row behind
            // it.
            using (new Farm(typeof(ViewService)))
            {
                Guid userId = Guid.NewGuid();
                var view = new View
                {
                    Id = Guid.NewGuid(), Name = "Truies vides", FormId = "Porc.Breeding.Sows", FormVersion = new Version(1, 2, 0, 0), Kind = ViewKind.User,
                    Data = new ViewData { Values = new Dictionary<string, string> { { "Sort", "Number" } } },
                };

                // Saves the view as a user view of this form and form version.
                ServiceProviderHelper<IViewService>.Instance.SaveView(userId, null, view);
                // Marking the same view as last used twice must neither fail nor create a second
                // view. The Single call below proves one view remains.
                ServiceProviderHelper<IViewService>.Instance.SaveViewLastUsed(userId, view.FormId, view.FormVersion, view.Id);
                ServiceProviderHelper<IViewService>.Instance.SaveViewLastUsed(userId, view.FormId, view.FormVersion, view.Id);
                // Lists only User views for this user, which is why exactly one is expected.
                BusinessResult<List<View>> listed = ServiceProviderHelper<IViewService>.Instance.LoadViews(0, userId, null, new List<ViewKind> { ViewKind.User });

                Assert.True(listed.IsSuccess, listed.GetAllViolationMessages());
                View stored = listed.Value.Single();
                Assert.Equal("Truies vides", stored.Name);
                Assert.Equal(view.FormVersion, stored.FormVersion);
                Assert.Equal(ViewKind.User, stored.Kind);
                // The last-used mark is returned on the listed view itself, and not only stored
                // separately.
                Assert.True(stored.IsLastUsed);
                // The Data dictionary round-trips through storage with its key and value intact.
                Assert.Equal("Number", stored.Data.Values["Sort"]);
            }
        }
    

        [Fact]
        public void ADefaultValueSetThatTheDatabaseRefusesIsReportedAndTheSavedSetKept()
        {
            // No services are hosted here, because the DAL is called directly under the Farm's
            // connection rule and context.
            using (new Farm())
            {
                Guid userId = Guid.NewGuid();
                var saved = new Dictionary<string, string> { { "Kind", "1" } };
                // The second value is longer than the 255 characters of its column: its insert fails.
                var refused = new Dictionary<string, string> { { "Kind", "2" }, { "Comment", new string('x', 300) } };

                // The first save sets the stored set for this user, concept kind and PeriodResult
                // key.
                DefaultValueDal.Save(DomainId, userId, null, null, null, DefaultValueConceptKind.User, "PeriodResult", saved);
                // Same key, new set: the Comment value is too long for its column, so the save
                // fails.
                BusinessResult result = DefaultValueDal.Save(DomainId, userId, null, null, null, DefaultValueConceptKind.User, "PeriodResult", refused);

                Assert.False(result.IsSuccess);
                // The load still returns Kind=1 and no Comment. The refused set therefore replaced
                // nothing, not even its valid Kind=2 value.
                Assert.Equal(saved, DefaultValueDal.Load(DomainId, userId, null, null, null, DefaultValueConceptKind.User, "PeriodResult").Value);
            }
        }

        [Fact]
        public void AUserAndAProfileAreAdministered()
        {
            using (new Farm(typeof(POUserService), typeof(POProfileService)))
            {
                // Creating domain 7 in the Porc user directory and registering it lets user
                // creation find the domain. The finally block unregisters it.
                var directory = new POUserDirectory();
                BusinessResult domain;
                directory.CreateDomain(new DomainDescription(DomainId) { Name = "Ferme" }, out domain);
                UserDirectoryManager.LoadUserDirectoryService(directory);
                try
                {
                    IPOProfileService profiles = ServiceProviderHelper<IPOProfileService>.Instance;
                    IPOUserService users = ServiceProviderHelper<IPOUserService>.Instance;
                    var profile = new POProfile { Id = Guid.NewGuid(), Name = "Porcher", ProfileType = POProfileType.Others, FunctionsNames = new List<string> { "Breeding.Input" } };
                    // NewPassword is the plain password supplied at creation.
                    var user = new POUser { Id = Guid.NewGuid(), Login = "jporcher", LastName = "Porcher", NewPassword = "s3cret" };
                    // The profile link is attached before AddUser, so creation stores it with the
                    // user.
                    user.UserProfiles.Add(new POUserProfile { ProfileId = profile.Id, AccessAllProductionUnit = true });

                    BusinessResult added = profiles.AddProfile(profile);
                    // The returned value is the user's directory id, which the assertions compare
                    // with the stored user's UserDirectoryId.
                    BusinessResult<Guid> created = users.AddUser(null, user);
                    // The rename and the new function list are applied to the profile already
                    // saved, so UpdateProfile must replace its stored functions rather than append
                    // to them.
                    profile.Name = "Chef porcher";
                    profile.FunctionsNames = new List<string> { "Breeding.Input", "Breeding.Results" };
                    BusinessResult updated = profiles.UpdateProfile(profile);
                    POUser stored = users.LoadUser(user.Id).Value;
                    POProfile storedProfile = profiles.LoadProfile(profile.Id).Value;

                    // All calls run before any assertion, so a failure shows whichever step's
                    // violation messages come first.
                    Assert.True(added.IsSuccess, added.GetAllViolationMessages());
                    Assert.True(created.IsSuccess, created.GetAllViolationMessages());
                    Assert.True(updated.IsSuccess, updated.GetAllViolationMessages());
                    Assert.Equal(created.Value, stored.UserDirectoryId);
                    // The login is read back from the user directory entry, which confirms that
                    // AddUser also wrote the directory side.
                    Assert.Equal("jporcher", users.LoadUserDirectory(stored.UserDirectoryId).Value.Login);
                    Assert.Equal(profile.Id, stored.UserProfiles.Single().ProfileId);
                    Assert.Equal("Chef porcher", storedProfile.Name);
                    // OrderBy makes the comparison independent of the order in which functions are
                    // stored.
                    Assert.Equal(new[] { "Breeding.Input", "Breeding.Results" }, storedProfile.FunctionsNames.OrderBy(f => f));
                }
                finally
                {
                    UserDirectoryManager.DirectoryService = null;
                }
            }
        }

        [Fact]
        public void AnIntegratedProfileIsListedWithTheCountOfTheFarmGroupsUsingIt()
        {
            using (new Farm(typeof(POUserService), typeof(POProfileService), typeof(Lanlavik.Porc.Core.Company.FarmGroupService)))
            {
                var directory = new POUserDirectory();
                BusinessResult domain;
                directory.CreateDomain(new DomainDescription(DomainId) { Name = "Ferme" }, out domain);
                UserDirectoryManager.LoadUserDirectoryService(directory);
                try
                {
                    IPOProfileService profiles = ServiceProviderHelper<IPOProfileService>.Instance;
                    IPOUserService users = ServiceProviderHelper<IPOUserService>.Instance;
                    // Only an Integrated profile can be named by a farm group's
                    // IntegratedProfileId.
                    var profile = new POProfile { Id = Guid.NewGuid(), Name = "Integre", ProfileType = POProfileType.Integrated, FunctionsNames = new List<string> { "Breeding.Input" } };
                    Assert.True(profiles.AddProfile(profile).IsSuccess);
                    // The farm group points at the profile, and this link is what NbUsers counts
                    // below.
                    var group = new Lanlavik.Porc.Core.Company.FarmGroup { Id = Guid.NewGuid(), Name = "Groupe", FarmGroupType = Lanlavik.Porc.Core.Company.FarmGroupType.Individual, IntegratedProfileId = profile.Id };
                    BusinessResult addedGroup = ServiceProviderHelper<Lanlavik.Porc.Core.Company.IFarmGroupService>.Instance.AddFarmGroup(group);
                    Assert.True(addedGroup.IsSuccess, addedGroup.GetAllViolationMessages());
                    // Both users take the same profile, which puts two user rows next to the
                    // single farm group.
                    foreach (string login in new[] { "jporcher", "mporcher" })
                    {
                        var user = new POUser { Id = Guid.NewGuid(), Login = login, LastName = "Porcher", NewPassword = "s3cret" };
                        user.UserProfiles.Add(new POUserProfile { ProfileId = profile.Id, AccessAllProductionUnit = true });
                        BusinessResult<Guid> created = users.AddUser(null, user);
                        Assert.True(created.IsSuccess, created.GetAllViolationMessages());
                    }

                    // Two users share the profile, so the join holds two rows for its one farm group.
                    POProfile listed = profiles.LoadProfiles(new Lanlavik.Porc.Core.Common.POContext()).Value.Single(p => p.Id == profile.Id);

                    // The expected value is 1, not 2. For an integrated profile, NbUsers counts
                    // distinct farm groups using it rather than users or joined rows.
                    Assert.Equal(1, listed.NbUsers);
                }
                finally
                {
                    UserDirectoryManager.DirectoryService = null;
                }
            }
        }
    

        [Fact]
        public void ABreedOfTheReferenceListIsEditedAndReadBack()
        {
            using (new Farm(typeof(BreedService)))
            {
                IBreedService breeds = ServiceProviderHelper<IBreedService>.Instance;
                // Breeds are scoped to a farm, so a fresh farm id starts with an empty list.
                Guid farmId = Guid.NewGuid();
                var breed = new Breed { Id = Guid.NewGuid(), Code = "LW", Name = "Large White", Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() };

                BusinessResult added = breeds.AddBreed(farmId, breed);
                breed.Name = "Large White femelle";
                breed.EndOfUse = new DateTime(2026, 6, 30);
                // The update changes both the name and EndOfUse on the same breed id.
                BusinessResult updated = breeds.UpdateBreed(farmId, breed);
                BusinessResult<List<Breed>> listed = breeds.LoadBreeds(farmId, BreedPart.BasePart);

                Assert.True(added.IsSuccess, added.GetAllViolationMessages());
                Assert.True(updated.IsSuccess, updated.GetAllViolationMessages());
                // Single also proves that the update replaced the breed instead of adding a second
                // one.
                Breed stored = listed.Value.Single();
                Assert.Equal("LW", stored.Code);
                Assert.Equal("Large White femelle", stored.Name);
                Assert.Equal(new DateTime(2026, 6, 30), stored.EndOfUse);
            }
        }
    

        [Fact]
        public void ABreedIsRefusedWhenAnotherBreedOfTheFarmHasItsCodeOrName()
        {
            using (new Farm(typeof(BreedService)))
            {
                IBreedService breeds = ServiceProviderHelper<IBreedService>.Instance;
                Guid farmId = Guid.NewGuid();
                // Two breeds are stored first: LW/Large White and LD/Landrace.
                breeds.AddBreed(farmId, new Breed { Id = Guid.NewGuid(), Code = "LW", Name = "Large White", Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() });
                var landrace = new Breed { Id = Guid.NewGuid(), Code = "LD", Name = "Landrace", Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() };
                breeds.AddBreed(farmId, landrace);

                // The new breed reuses the code LW under another name, so only the code rule is
                // broken.
                BusinessResult sameCode = breeds.AddBreed(farmId, new Breed { Id = Guid.NewGuid(), Code = "LW", Name = "Pietrain", Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() });
                landrace.Name = "Large White";
                // The stored Landrace is renamed to a name another breed already uses. The update
                // must be refused for the name alone, because its code LD is still unique.
                BusinessResult sameName = breeds.UpdateBreed(farmId, landrace);
                // The same code and name are accepted on another farm, which shows that uniqueness
                // holds within one farm.
                BusinessResult otherFarm = breeds.AddBreed(Guid.NewGuid(), new Breed { Id = Guid.NewGuid(), Code = "LW", Name = "Large White", Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() });

                Assert.Equal(BusinessErrorKindsCore.BreedCodeAllreadyUsed, sameCode.Violations.Single().ErrorKind);
                Assert.Equal(BusinessErrorKindsCore.BreedNameAllreadyUsed, sameName.Violations.Single().ErrorKind);
                Assert.True(otherFarm.IsSuccess, otherFarm.GetAllViolationMessages());
                // Only the two original breeds remain under their original names: Pietrain was not
                // added and Landrace was not renamed.
                Assert.Equal(new[] { "Landrace", "Large White" }, breeds.LoadBreeds(farmId, BreedPart.BasePart).Value.Select(b => b.Name));
            }
        }

        [Fact]
        public void ABarnIsRefusedWhenAStoredBarnOfTheUnitHasItsCodeOrName()
        {
            using (new Farm())
            {
                Guid unitId = Guid.NewGuid();
                // Every barn belongs to the same unit and gets a fresh Id, so each later call
                // saves a new barn that clashes with the stored one.
                Func<string, string, Localization> barn = (code, name) => new Localization { Id = Guid.NewGuid(), ProductionUnitId = unitId, Code = code, Name = name, BuildingLocationType = BuildingLocationType.Barn, Visible = true };

                BusinessResult stored = LocalizationDal.SaveLocalizations(DomainId, new List<Localization> { barn("B1", "Gestante") });
                // This barn reuses code B1, so only the code is reported.
                BusinessResult sameCode = LocalizationDal.SaveLocalizations(DomainId, new List<Localization> { barn("B1", "Maternite") });
                // This barn reuses the name "Gestante", so only the name is reported.
                BusinessResult sameName = LocalizationDal.SaveLocalizations(DomainId, new List<Localization> { barn("B2", "Gestante") });

                Assert.True(stored.IsSuccess, stored.GetAllViolationMessages());
                Assert.Equal(BusinessErrorKindsCore.Localization.CodeAlreadyUsed, sameCode.Violations.Single().ErrorKind);
                Assert.Equal(BusinessErrorKindsCore.Localization.NameAlreadyUsed, sameName.Violations.Single().ErrorKind);
            }
        }

        [Fact]
        public void ANumberRemarkGivenOnlyAMinimumLosesOnlyTheValuesBelowIt()
        {
            using (var farm = new Farm(typeof(RemarkService)))
            {
                IRemarkService remarks = ServiceProviderHelper<IRemarkService>.Instance;
                Guid farmId = Guid.NewGuid();
                var remark = new Remark { Id = Guid.NewGuid(), Code = "ECL", Name = "Epaisseur de lard", Kind = RemarkKind.Numeric, ConceptKind = RemarkConceptKind.Breeder, IsUsedForSow = true, FormatText = "##0", Visible = true, RepositoryConceptLinks = new RepositoryConceptLinks() };
                // The remark is created with no minimum, so any numeric value is allowed at first.
                BusinessResult<Remark> added = remarks.AddRemark(null, farmId, remark, false);
                foreach (int value in new[] { 8, 15, 22 })
                {
                    // Values 8, 15 and 22 are written straight to the table, bypassing the
                    // service's checks, for three different breeders.
                    farm.Database.Scalar("INSERT INTO PO.BreederRemarkValue (DomainId, BreederId, RemarkId, NumericValue) VALUES (" + DomainId + ", '" + Guid.NewGuid() + "', '" + remark.Id + "', " + value + ")");
                }

                // Only MinValue is set, and MaxValue stays empty.
                remark.MinValue = 10;
                BusinessResult<Remark> updated = remarks.UpdateRemark(null, farmId, remark, false);

                Assert.True(added.IsSuccess, added.GetAllViolationMessages());
                Assert.True(updated.IsSuccess, updated.GetAllViolationMessages());
                // With a minimum of 10, only the value 8 is removed. Two rows remain, and the
                // smallest is 15, which shows that no upper bound was applied.
                Assert.Equal(2, Convert.ToInt32(farm.Database.Scalar("SELECT COUNT(*) FROM PO.BreederRemarkValue WHERE RemarkId = '" + remark.Id + "'")));
                Assert.Equal(15, Convert.ToInt32(farm.Database.Scalar("SELECT MIN(NumericValue) FROM PO.BreederRemarkValue WHERE RemarkId = '" + remark.Id + "'")));
            }
        }
    }
}
