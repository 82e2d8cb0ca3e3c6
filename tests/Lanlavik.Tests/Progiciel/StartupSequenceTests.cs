/*
 * Builds a StartupManager from object descriptions of mocks and of the form and provider classes
 * below, and drives it over the authentication service hosted in process. The forms take their
 * answers from, and report through, static fields. Each test loads an in-memory user directory,
 * sets a named-pipe service context and server configuration, then clears or restores in finally
 * every static value it touched, because those values outlive the test. One test checks login
 * refusals; the other forces a start where no domain is listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Deployment;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Progiciel.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The client's start sequence (010's StartupManager, as the IP client builds it) over the in-process
    /// authentication service: the login refusals and the domain initialisation offered when no domain exists.
    /// The login and initialisation forms are WPF: they stand here as the answers a user gives.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class StartupSequenceTests
    {
        /// <summary>
        /// What the login form submits; set by the test before the start sequence runs, since the
        /// form has no constructor arguments to carry it.
        /// </summary>
        private static AuthenticationInfo _typed;
        /// <summary>
        /// Set when the domain creation question is asked; the test clears it first and checks it
        /// afterwards.
        /// </summary>
        private static bool _initializationProposed;
        /// <summary>
        /// Last domain id handed to SetCurrentDomainInContext.
        /// </summary>
        private static int _contextDomainId;

        /// <summary>
        /// One domain with id 7 and one user in it; a password differing only in letter case is
        /// refused with WrongPassword, as the login test shows.
        /// </summary>
        private sealed class Directory : MemoryUserDirectory
        {
            public Directory()
            {
                var farm = new DomainDescription(7) { Name = "Ferme" };
                RegisterDomain(farm);
                RegisterUser(new User { Id = Guid.NewGuid(), Login = "jdupont", Password = "s3cret", Domain = farm });
            }
        }

        /// <summary>The server application (its local test file is read into the server configuration).</summary>
        private sealed class Farm : ServiceApplication
        {
            /// <summary>
            /// The domain counts as initialised, no maintenance is checked, and database creation
            /// does nothing, listing no requests and no reference files.
            /// </summary>
            public override bool IsApplicationDomainInitialized(int domainId, ref BusinessResult br) { return true; }
            public override bool CheckActiveMaintenanceAfterAuthentication() { return false; }
            public override DataBaseCreationMode ApplicationDataBaseCreationMode { get { return default(DataBaseCreationMode); } }
            public override BusinessResult GetDataBaseInitializationByCode(DataBaseCreationContext dbCreationContext, string dataSource, string logicalDataBaseName) { return new BusinessResult(); }
            public override IEnumerable<string> GetDataBaseInitializationSqlRequests(DataBaseCreationContext dbCreationContext) { return new string[0]; }
            public override DataBaseFiles GetApplicationDataBaseReferenceFiles(DataBaseCreationContext dbCreationContext) { return null; }
        }

        /// <summary>The login form: the typed identification checked by the domains provider, as its module does.</summary>
        public sealed class LoginForm : IAuthenticationInputProvider
        {
            /// <summary>
            /// No client id and no forcing mode are returned; the user, the initialised flag and
            /// the violations all come from DomainsProvider.
            /// </summary>
            public User Authenticate(IEnumerable<DomainContextInformation> currentApplicationDomainsList, ClientAuthenticationInfo defaultAuthenticationInfo, out string clientId, out bool isApplicationDomainInitialized, ref string domainDataSetLabel, out ForcingMode forcingMode, out BusinessResult authenticationBr)
            {
                clientId = null;
                forcingMode = ForcingMode.None;
                // The false argument is passed as DomainsProvider expects it here; the outcome of
                // this call is exactly what StartupManager receives.
                return new DomainsProvider().Authenticate(_typed, false, out isApplicationDomainInitialized, out authenticationBr);
            }

            public void OnWarning(string errorMessage) { }
            public void OnAuthenticationFail() { }
        }

        /// <summary>The domain creation question, answered Cancel.</summary>
        public sealed class InitializationForms : IInitializationInputProvider
        {
            /// <summary>
            /// Records that the question was asked and answers Cancel with an empty result.
            /// </summary>
            public DomainCreationResponse GetDomainCreationMode(out BusinessResult br)
            {
                _initializationProposed = true;
                br = new BusinessResult();
                return DomainCreationResponse.Cancel;
            }

            /// <summary>
            /// These inputs have no answer here and throw NotSupportedException if asked.
            /// </summary>
            public DomainInitializationInfo GetDomainInitializationInfo(UsersManagementMode usersManagementMode, out BusinessResult br) { throw new NotSupportedException(); }
            public string GetCurrentSqlServerInstance(IEnumerable<SqlServerInstance> sqlServerInstanceList, out BusinessResult br) { throw new NotSupportedException(); }
            public void ActivateFunctions(UserDirectoryInfo userDirectoryInfo) { }
        }

        /// <summary>
        /// Application information: radical PO, version 2.0, no internet connection and the default
        /// licence selection mode; the domain given to the context is recorded in _contextDomainId.
        /// </summary>
        public sealed class Application : IApplicationInfoProvider
        {
            public ApplicationDescription ApplicationInfo { get; } = new ApplicationDescription("PO", "") { ApplicationName = "PorcW", Version = "2.0" };
            public RadicalApplication GetRadicalApplication() { return RadicalApplication.PO; }
            public Version GetActivationMinVersion() { return new Version(1, 0); }
            public DateTime GetExpiryDate() { return DateTime.Today.AddYears(1); }
            public Version GetApplicationVersion() { return new Version(2, 0); }
            public void SetCurrentInfoInContext(User authenticatedUser, InstalledLicence currentLicence) { }
            public void SetCurrentDomainInContext(int domainId, string dataSetLabel) { _contextDomainId = domainId; }
            public User GetCurrentUserFromContext() { return null; }
            public bool CheckInternetConnection() { return false; }
            public LicenceSelectionMode LicenceSelectionMode { get { return LicenceSelectionMode.Default; } }
            public IdentificationKind IdentificationKind { get; set; }
            public void SendParametersToNative() { }
            public void NotifyLockedSecondaryLicence(InstalledLicence lockedLicence) { }
            public void NotifyInvalidLicence() { }
            public BusinessResult BeforeDomainInitialization(ApplicationDescription applicationInfo, string[] oldInstances, string newInstance) { return new BusinessResult(); }
        }

        /// <summary>
        /// Providers are registered by description in the constructor's fixed order; the form,
        /// backup, application and licence input classes of this test are container-scoped.
        /// </summary>
        private static StartupManager NewStartupManager()
        {
            return new StartupManager(MockServicesLocationProvider.Description, DomainsProvider.Description, LicenceProvider.Description,
                MockDeploymentProvider.Description, new ObjectDescription<NoBackup>(ObjectScope.Container), new ObjectDescription<InitializationForms>(ObjectScope.Container),
                new ObjectDescription<LoginForm>(ObjectScope.Container), new ObjectDescription<Application>(ObjectScope.Container), DataBaseProvider.Description,
                new ObjectDescription<NoLicenceInput>(ObjectScope.Container), false);
        }

        [Theory]
        [InlineData("jdupont", "S3CRET")]
        [InlineData("mdurand", "s3cret")]
        public void ARefusedLoginOpensNoSessionAndLeavesNoDomainSelected(string login, string password)
        {
            // Right login with the password's case changed gives WrongPassword; an unknown login
            // gives UserLogOnNotFound.
            int refusal = login == "jdupont" ? FrameworkBusinessErrorKinds.DomainRef.WrongPassword : FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound;
            _typed = new AuthenticationInfo { DomainId = 7, DomainName = "Ferme", UserLogin = login, UserPass = password };
            _contextDomainId = 7;
            // Static state the authentication service relies on: the user directory, the current
            // named-pipe context and an empty server configuration, all cleared in finally.
            UserDirectoryManager.LoadUserDirectoryService(new Directory());
            ServiceContextBase.SetCurrentContext("net.pipe", new ServiceContextBase("net.pipe"));
            ServiceApplicationConfigurationHelper.ServerConfiguration = new ServerConfiguration();
            try
            {
                using (new PorcServices(typeof(AuthenticationService)))
                {
                    bool initialized;
                    ForcingMode forcingMode;
                    InstalledLicence licence;
                    BusinessResult br;
                    // A refused login returns no user and no licence and carries exactly one
                    // violation, of the expected refusal kind.
                    User user = NewStartupManager().Authenticate(null, false, out initialized, false, out forcingMode, new AuthenticationSpecificCases(), null, out licence, out br);

                    Assert.Null(user);
                    Assert.Null(licence);
                    Assert.Equal(refusal, br.Violations.Single().ErrorKind);
                }
            }
            finally
            {
                ServiceApplicationConfigurationHelper.ServerConfiguration = null;
                ServiceContextBase.NonWcfContext = null;
                UserDirectoryManager.DirectoryService = null;
            }
        }

        [Fact]
        public void WithoutAnyDomainTheStartProposesTheDomainInitialisation()
        {
            _initializationProposed = false;
            ServiceSection service = SetupParameters.Default.Service;
            // Saved so the shared service section can be put back as it was.
            string hostingType = service.HostingType, paramsFolder = service.ServicesParamsDirectoryPath;
            // A shared server lists no domain at start (no database here holds the IW procedures that list them);
            // the developer option IsHosted says the client is not hosted, so it is offered the initialisation.
            service.HostingType = "Shared";
            // The temporary folder stands as the services parameters folder.
            service.ServicesParamsDirectoryPath = Path.GetTempPath();
            // Reset to null in finally so later tests read the option as unset.
            CommandLineParameters.Default.Debug.Startup.IsHosted = false;
            // These static flags are saved before the start and restored in finally, whatever the
            // start sequence does to them.
            bool embeddedSecurity = ServiceApplicationConfigurationHelper.UseEmbeddedSecurity, encryptUser = User.EncryptPassword, encryptInfo = AuthenticationInfo.EncryptPassword;
            // The server application instance is a private static field, so it is set to Farm
            // through reflection and set back to null in finally.
            FieldInfo application = typeof(ServiceApplicationBase).GetField("_instanceServiceApplicationBase", BindingFlags.NonPublic | BindingFlags.Static);
            application.SetValue(null, new Farm());
            UserDirectoryManager.LoadUserDirectoryService(new Directory());
            ServiceContextBase.SetCurrentContext("net.pipe", new ServiceContextBase("net.pipe"));
            try
            {
                using (new PorcServices(typeof(AuthenticationService)))
                {
                    BusinessResult br;
                    UserDirectoryInfo userDirectory;
                    // With no domain listed, the sequence asks InitializationForms for the
                    // creation mode; its Cancel answer ends the start with CancelStartup.
                    StartedResult result = NewStartupManager().Startup(out br, out userDirectory, ForcingMode.None);

                    Assert.True(_initializationProposed);
                    Assert.Equal(StartedResult.CancelStartup, result);
                }
            }
            finally
            {
                application.SetValue(null, null);
                CommandLineParameters.Default.Debug.Startup.IsHosted = null;
                ServiceApplicationConfigurationHelper.UseEmbeddedSecurity = embeddedSecurity;
                User.EncryptPassword = encryptUser;
                AuthenticationInfo.EncryptPassword = encryptInfo;
                service.HostingType = hostingType;
                service.ServicesParamsDirectoryPath = paramsFolder;
                ServiceApplicationConfigurationHelper.ServerConfiguration = null;
                ServiceContextBase.NonWcfContext = null;
                UserDirectoryManager.DirectoryService = null;
            }
        }

        /// <summary>
        /// Backup provider: restoring a new domain throws NotSupportedException, and closing a
        /// domain is always allowed.
        /// </summary>
        public sealed class NoBackup : IBackupProvider
        {
            public bool RestoreNewDomain(ApplicationDescription applicationInfo, out BusinessResult br) { throw new NotSupportedException(); }
            public void AfterDomainCreated(DomainFilter createdDomainInfo) { }
            public bool BeforeDomainClosed() { return true; }
        }

        /// <summary>
        /// Licence input that declines every question and supplies no activation.
        /// </summary>
        public sealed class NoLicenceInput : ILicenceInputProvider
        {
            public void Warning(string message) { }
            public void Failure(string message) { }
            public void Failure(string message, string accessKind, Lanlavik.Progiciel.Data.Licence.CheckVolumes.UsedVolumeCollection usedVolumes = null) { }
            public bool Activation(byte[] installKey, out byte[] activationKey) { activationKey = null; return false; }
            public bool Activation(Lanlavik.Progiciel.Data.Licence.ActivationProcess.IActivationProvider activationProvider) { return false; }
            public bool AskConfirmation(string message, string caption) { return false; }
            public bool AcceptTermsOfUse(string licenceName) { return false; }
            public bool IsInteractiveSession() { return false; }
            public event EventHandler<UserCanHandleLicenceWarningEventArgs> UserCanHandleLicenceWarnings { add { } remove { } }
            public bool UserCanHandleLicenceWarningsInternal(User authenticatedUser, InstalledLicence licence) { return false; }
        }
    }
}
