/*
 * Builds what a client needs before login: server settings, what the user directory supports, and,
 * for standalone hosting, the application domains found across the registered SQL instances along
 * with special cases drawn from their user counts. The overridable instance and static properties
 * return an injected object when one was set, or a shared default when it is null.
 * GetStartupGeneralConfiguration runs CheckCommonBase, then GetDomainsList, then walks each
 * domain. For each one it puts the domain into ServiceContext.Current, authenticates as root,
 * counts the users, and passes the count to FillAuthenticationSpecificCasesInfo. The static
 * methods read UserDirectoryManager.DirectoryService directly, so the UserDirectory override does
 * not reach them.
 */
namespace Lanlavik.Progiciel.Startup
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Data;
    using Data.Authentication;
    using Data.Domain;
    using Data.Licence;
    using global::Lanlavik.Configuration;
    using global::Lanlavik.Data;
    using global::Lanlavik.Data.Deployment;
    using global::Lanlavik.Data.Internal;
    using global::Lanlavik.Data.SqlClient;
    using global::Lanlavik.Diagnostics;
    using global::Lanlavik.Progiciel.Deployment.Patch;
    using global::Lanlavik.Progiciel.Domain;
    using global::Lanlavik.Progiciel.ServiceModel;
    using global::Lanlavik.Security;
    using FrameworkTrace = global::Lanlavik.Diagnostics.Trace;

    /// <summary>
    /// Represents a Service Provider for Authentication usage through .NET Remoting Infrastructure.
    /// </summary>
    public partial class InProcessAuthenticationProvider
    {
        /// <summary>
        /// User directory to use while authenticating.
        /// </summary>
        private UserDirectoryBase _userDirectoryMock;

        /// <summary>
        /// Specifies if the database content should be checked to determine additional
        /// authentication modes like 'only one administrator', 'only one user', 'database is empty'...
        /// </summary>
        private static bool _checkCommonBase = true;

        /// <summary>
        /// Gets or sets a directory service used as user database.
        /// </summary>
        /// <value>The user directory.</value>
        internal UserDirectoryBase UserDirectory
        {
            // Setting null restores the fallback to the shared directory service.
            get { return this._userDirectoryMock ?? UserDirectoryManager.DirectoryService; }
            set { this._userDirectoryMock = value; }
        }

        /// <summary>
        /// Override for CurrentServiceContext; null means the getter returns
        /// ServiceContext.Current.
        /// </summary>
        private ServiceContext _currentServiceContextMock;

        /// <summary>
        /// Gets the current service context.
        /// </summary>
        /// <value>The current service context.</value>
        internal ServiceContext CurrentServiceContext
        {
            get
            {
                return this._currentServiceContextMock ?? ServiceContext.Current;
            }
            set
            {
                this._currentServiceContextMock = value;
            }
        }

        /// <summary>
        /// Static, so a value set here is seen by every provider instance until it is set back to
        /// null.
        /// </summary>
        private static ServiceApplication _serviceApplicationInstanceMock;

        /// <summary>
        /// Gets the service application instance.
        /// </summary>
        internal static ServiceApplication ServiceApplicationInstance
        {
            get
            {
                return _serviceApplicationInstanceMock ?? ((ServiceApplication)ServiceApplication.Instance);
            }
            set
            {
                _serviceApplicationInstanceMock = value;
            }
        }

        private ISqlHelperCheckDataBaseSize _sqlHelperCheckDataBaseSizeMock;

        /// <summary>
        /// Gets the sql helper can check the size of a database file.
        /// </summary>
        internal ISqlHelperCheckDataBaseSize SqlHelperCheckDataBaseSize
        {
            get
            {
                // Without an override, each read of this property creates a new SqlHelper.
                return this._sqlHelperCheckDataBaseSizeMock ?? new SqlHelper();
            }
            set
            {
                this._sqlHelperCheckDataBaseSizeMock = value;
            }
        }

        private ServiceSection _serviceConfigurationMock;

        /// <summary>
        /// Gets the service section configuration relative to the current node.
        /// </summary>
        internal ServiceSection ServiceConfiguration
        {
            get
            {
                // Without an override, the getter reads the Service section of the default setup
                // parameters.
                return this._serviceConfigurationMock ?? SetupParameters.Default.Service;
            }
            set
            {
                this._serviceConfigurationMock = value;
            }
        }

        /// <summary>
        /// Returns the information about hosting type and authentication process (User Proliance or Intranet domain)
        /// </summary>
        /// <param name="applicationInfo">The application info.</param>
        /// <param name="br">The br.</param>
        /// <returns>Information to Intialize Authentication Form regarding /hosting types and User directory type (Proliance or intranet network domain).</returns>
        /// <remarks>Pre-threading use.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static StartupGeneralConfiguration GetStartupGeneralConfiguration(ApplicationDescription applicationInfo, out BusinessResult br)
        {
            StartupGeneralConfiguration result = new StartupGeneralConfiguration();
            br = new BusinessResult();
            // The state starts as UnInitialized. FillAuthenticationSpecificCasesInfo moves it to
            // IsNormal or IsExCommonBase, and HasUniqueUser depends on it staying UnInitialized.
            result.AuthenticationSpecificCasesInfo = new AuthenticationSpecificCases
                                                         {
                                                             DomainUsersState = DomainUsersState.UnInitialized
                                                         };

            result.ServerConfiguration = GetServerConfiguration();

            result.UserDirectoryInfo = new UserDirectoryInfo();
            // The shared directory service is read here, not the overridable UserDirectory
            // property.
            var userDirectory = UserDirectoryManager.DirectoryService;
            result.UserDirectoryInfo.UseEmbeddedSecurity = userDirectory.UseEmbeddedSecurity;
            // CanChangePassword always takes the same value as AreDomainsSupported.
            if (userDirectory.AreDomainsSupported)
            {
                result.UserDirectoryInfo.AreDomainsSupported = true;
                result.UserDirectoryInfo.CanChangePassword = true;
            }
            else
            {
                result.UserDirectoryInfo.AreDomainsSupported = false;
                result.UserDirectoryInfo.CanChangePassword = false;
            }

            // Only standalone hosting lists domains and probes users; any other hosting type
            // returns a null domain list.
            if (result.ServerConfiguration.HostingType == HostingType.StandAlone)
            {
                try
                {
                    // After the first complete run, the static flag makes this call return at
                    // once.
                    CheckCommonBase();

                    // A null clientId makes GetDomainsList search every registered instance and
                    // resolve a provider client id for each domain. If br has violations, the
                    // early return leaves UniqueUsersList null and IsMonoDomain unset.
                    result.ApplicationDomainsList = GetDomainsList(null, applicationInfo, out br);
                    if (br.HasViolations())
                    {
                        return result;
                    }

                    result.AuthenticationSpecificCasesInfo.UniqueUsersList = new Collection<UserLocation>();
                    if (result.ApplicationDomainsList != null)
                    {
                        // True only when exactly one domain is listed, counting any entry with
                        // DomainId -1.
                        result.AuthenticationSpecificCasesInfo.IsMonoDomain = result.ApplicationDomainsList.Count() == 1;
                    }
                    else
                    {
                        result.AuthenticationSpecificCasesInfo.IsMonoDomain = false;
                    }

                    // Entries with DomainId -1 are skipped; -1 is also the value the context is
                    // reset to after each domain.
                    foreach (var domain in result.ApplicationDomainsList.Where(domain => domain.DomainId != -1))
                    {
                        // The shared context holds this domain until the reset below. An early
                        // return after a failed root authentication, or an exception, leaves it
                        // set.
                        ServiceContext.Current.DomainId = domain.DomainId;
                        ServiceContext.Current.DataSetLabel = domain.DataSetLabel;
                        ServiceContext.Current.DomainLocation = domain.DomainLocation;

                        // One root authenticator is created and disposed per domain.
                        using (var authenticator = new RootAuthenticator())
                        {
                            authenticator.Authenticate(out br);
                            if (br.HasViolations())
                            {
                                return result;
                            }

                            BusinessResult userCountBr;
                            // userCountBr is not inspected. A count of zero or less is only
                            // traced, and the domain then adds nothing to the special cases.
                            var domainUserCount = UserDirectoryManager.DirectoryService.GetUserCount(domain.DomainId, out userCountBr);
                            if (domainUserCount <= 0)
                            {
                                FrameworkTrace.WriteLine(string.Format(
                                    CultureInfo.InvariantCulture,
                                    "No User found for Domain n°{0} named {1} during Initial Domains listing",
                                    domain.DomainId,
                                    domain.DomainLocation.Name));
                            }
                            else
                            {
                                FillAuthenticationSpecificCasesInfo(result, domainUserCount, domain);
                            }
                        }

                        // Clears the domain from the shared context before the next domain, or
                        // before leaving the loop.
                        ServiceContext.Current.DomainId = -1;
                        ServiceContext.Current.DataSetLabel = null;
                        ServiceContext.Current.DomainLocation = null;
                    }

                    // Example: if two domains each hold one user with no password, the state stays
                    // UnInitialized but the list has 2 entries, so the result is false. With one
                    // such domain, or with no domain having users (an empty list), the result is
                    // true.
                    result.UserDirectoryInfo.HasUniqueUser =
                        result.AuthenticationSpecificCasesInfo.DomainUsersState == DomainUsersState.UnInitialized &&
                        !(result.AuthenticationSpecificCasesInfo.UniqueUsersList.Count() > 1);
                }
                catch (SqlException exception)
                {
                    // A SqlException raised while probing domains discards the domain list and
                    // records the error in br, but the rest of the configuration is still
                    // returned.
                    result.ApplicationDomainsList = null;
                    exception.Analyze(br);
                }
            }
            else
            {
                result.ApplicationDomainsList = null;
            }

            // Sent for every hosting type. Split keeps empty entries, so "A;;B" yields three
            // entries, the middle one empty.
            if (!string.IsNullOrEmpty(SetupParameters.Default.Service.OldSqlServerInstances))
            {
                result.OldSqlServerInstances = SetupParameters.Default.Service.OldSqlServerInstances.Split(';');
            }

            return result;
        }

        /// <summary>
        /// Fills the authentication specific cases information for a domain.
        /// Keep in mind that Users of different Domains can have the same logins.
        /// </summary>
        /// <param name="domainUserCount">Users count.</param>
        /// <param name="startupConfiguration">Startup configuration.</param>
        /// <param name="applicationDomain">An initial domain.</param>
        internal static void FillAuthenticationSpecificCasesInfo(
            StartupGeneralConfiguration startupConfiguration,
            int domainUserCount,
            DomainContextInformation applicationDomain)
        {
            // Cas où il existe plus d'un utilisateur
            if (domainUserCount > 1)
            {
                // If any domain has more than one user, the state becomes IsNormal and that domain
                // adds nothing to UniqueUsersList. A later single-user domain cannot change
                // IsNormal, but it still adds its user to the list.
                startupConfiguration.AuthenticationSpecificCasesInfo.DomainUsersState = DomainUsersState.IsNormal;
                return;
            }

            BusinessResult br;
            // The br returned here is ignored. The caller only gets here for a domain that
            // reported one or more users, so in practice this is the single-user case.
            var domainUsers = UserDirectoryManager.DirectoryService.GetUsers(applicationDomain.DomainId, out br);
            if (domainUsers == null)
            {
                FrameworkTrace.WriteLine(string.Format(
                    CultureInfo.InvariantCulture,
                    "No User found for Domain n°{0} named {1} during Initial Domains listing",
                    applicationDomain.DomainId,
                    applicationDomain.DomainLocation.Name));
                return;
            }

            // Un utilisateur trouvé pour ce domaine ... on vérifie son statut :
            if (domainUsers.First() != null)
            {
                // HasFirstUserAPassword is evaluated only while the state is still UnInitialized.
                // The first single-user domain whose user has a password switches the state to
                // IsExCommonBase.
                if (startupConfiguration.AuthenticationSpecificCasesInfo.DomainUsersState ==
                    DomainUsersState.UnInitialized && HasFirstUserAPassword(domainUsers))
                {
                    startupConfiguration.AuthenticationSpecificCasesInfo.DomainUsersState =
                        DomainUsersState.IsExCommonBase;
                }

                // The user is recorded with its dataset label whatever the state is, because
                // logins can repeat across domains.
                startupConfiguration.AuthenticationSpecificCasesInfo.UniqueUsersList.Add(
                    new UserLocation { LocatedUser = domainUsers.First(), DataSetLabel = applicationDomain.DataSetLabel });
            }
        }

        /// <summary>
        /// Without embedded security, any non-empty stored password counts. With embedded security,
        /// the user counts as having a password when PasswordHelper.CheckPassword does not match
        /// the stored value against the encrypted empty string.
        /// </summary>
        private static bool HasFirstUserAPassword(IEnumerable<User> domainUsers)
        {
            return (!UserDirectoryManager.DirectoryService.UseEmbeddedSecurity &&
                    !string.IsNullOrEmpty(domainUsers.First().Password)) ||
                   (UserDirectoryManager.DirectoryService.UseEmbeddedSecurity && !PasswordHelper.CheckPassword(PasswordHelper.CryptPassword(string.Empty), domainUsers.First().Password));
        }

        /// <summary>
        /// Check the common base for each server instance references.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void CheckCommonBase()
        {
            // A static flag shared by all callers; it is set to false only after both upgrade
            // loops finish.
            if (!_checkCommonBase)
            {
                return;
            }

            // Every registered data source gets a common-base upgrade. Only SqlCriticalException
            // is caught here, so any other exception escapes, the flag stays true, and the
            // upgrades run again on the next call.
            foreach (var sqlServerInstance in SqlHelper.GetDataSources())
            {
                BusinessResult br = null;
                try
                {
                    var databaseHelper = new SqlHelper(sqlServerInstance);
                    br = databaseHelper.UpgradeCommonBase();
                }
                catch (SqlCriticalException exception)
                {
                    // An exception occurs when checking the common base. Need to log and continue to check on other instance servers.
                    FrameworkTrace.Write(
                        exception,
                        string.Format(CultureInfo.InvariantCulture, "Erreur lors de la mise à jour de la base commune sur une instance référencée. DataSource: '{0}'", sqlServerInstance ?? string.Empty));
                    if (br != null)
                    {
                        FrameworkTrace.Write(br.GetAllViolationMessages());
                    }
                }
            }

            // Instances listed in the ';'-separated OldSqlServerInstances setting are upgraded as
            // well. Every exception is caught, so one failing instance does not stop the others.
            var oldSqlServerInstances = SetupParameters.Default.Service.OldSqlServerInstances;
            if (!string.IsNullOrEmpty(oldSqlServerInstances))
            {
                var oldSqlServerInstancesArray = oldSqlServerInstances.Split(';');
                foreach (var oldSqlServerInstance in oldSqlServerInstancesArray)
                {
                    BusinessResult businessResult = null;
                    try
                    {
                        var databaseHelper = new SqlHelper(oldSqlServerInstance);
                        businessResult = databaseHelper.UpgradeCommonBase();
                    }
                    catch (Exception exception)
                    {
                        FrameworkTrace.Write(
                            exception,
                            string.Format(CultureInfo.InvariantCulture, "Erreur lors de la mise à jour de la base commune sur une instance référencée par le paramètre 'OldSqlServerInstances'. DataSource: '{0}'", oldSqlServerInstance ?? string.Empty));
                        if (businessResult != null)
                        {
                            FrameworkTrace.Write(businessResult.GetAllViolationMessages());
                        }
                    }
                }
            }

            // Reached only when neither loop let an exception escape.
            _checkCommonBase = false;
        }

        internal static ServerConfiguration GetServerConfiguration()
        {
            var serverConfiguration = new ServerConfiguration();
            // The configured hosting type is converted by its name, so its names must match
            // HostingType members.
            serverConfiguration.HostingType =
                                             SetupParameters.Default.Service.HostingType.ToString().GetValueOfEnum<HostingType>();
            serverConfiguration.NewClientSetupUrlBase =
                                                        SetupParameters.Default.Service.NewClientSetupURLBase;
            serverConfiguration.MaintenanceMinTickDelay =
                                                          SetupParameters.Default.Service.MaintenanceMinTickDelay;


            // The instrumentation key is passed on only when the setting is present and true; a
            // null or false setting yields an empty string.
            if (SetupParameters.Default.Service.EnableAppInsightsNotifications != null &&
                SetupParameters.Default.Service.EnableAppInsightsNotifications.Value)
            {
                serverConfiguration.AppInsightsInstrumentationKey =
                                                                    SetupParameters.Default.Service.AppInsightsInstrumentationKey;
            }
            else
            {
                serverConfiguration.AppInsightsInstrumentationKey = string.Empty;
            }

            // The service layer revision and the last revision that broke compatibility are both
            // sent, so the client can compare them with its own.
            serverConfiguration.ServiceLayerRevision =
                                                       LayerDescription.RevisionNumberForCurrentLayer;
            serverConfiguration.BreakingServiceLayerRevision =
                                                               LayerDescription.GetLastCompatibilityBreakingServicesRevisionForCurrentLayer();

            serverConfiguration.LocalConnectionTestFile = global::Lanlavik.ServiceModel.ServiceApplicationBase.Instance.LocalTestFile;
            return serverConfiguration;
        }

        /// <summary>
        /// Gets an enumerable list of the application domains.
        /// Multi Domains Search.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <param name="applicationInfo">The application info.</param>
        /// <param name="br">The business result.</param>
        /// <returns>Application Domains.</returns>
        public static IEnumerable<DomainContextInformation> GetDomainsList(string clientId, ApplicationDescription applicationInfo, out BusinessResult br)
        {
            br = new BusinessResult();
            List<DomainContextInformation> domainsList = new List<DomainContextInformation>();
            IEnumerable<DomainLocation> dbDomainsList;
            try
            {
                // 1) Domains available in All Registered SQL Instances
                if (clientId == null)
                {
                    // Without a clientId, every domain of the application is returned, including
                    // disabled databases.
                    dbDomainsList = DomainSqlHelper.GetApplicationDomains(SqlHelper.GetDataSources(), applicationInfo.ApplicationName);
                }
                else
                {
                    // With a clientId, the domains are limited to that client and any location
                    // whose database state is Disabled is filtered out.
                    dbDomainsList = DomainSqlHelper.GetApplicationDomains(SqlHelper.GetDataSources(), applicationInfo.ApplicationName, clientId);
                    if (dbDomainsList != null)
                    {
                        dbDomainsList =
                            dbDomainsList
                            .Where(domainLocation => domainLocation.DataBaseState != DataBaseState.Disabled);
                    }
                }

                var providerClientId = string.Empty;

                foreach (var currentDomainLocation in dbDomainsList)
                {
                    if (clientId == null)
                    {
                        // Without a clientId, each domain resolves its own provider client id;
                        // otherwise every entry gets the given clientId.
                        providerClientId = DomainSqlHelper.GetProviderClientIdForCurrentDomain(
                            currentDomainLocation,
                            applicationInfo.ApplicationName);
                    }
                    else
                    {
                        providerClientId = clientId;
                    }

                    // Two locations count as the same when the Id matches and the DataSetLabel
                    // matches ignoring case. For example, domain 3 with "Prod" on one instance and
                    // domain 3 with "PROD" on another: the first is kept.
                    var existingDomains =
                       domainsList
                       .Where(domain => domain.DomainId == currentDomainLocation.Id &&
                                        domain.DataSetLabel.Equals(currentDomainLocation.DataSetLabel, StringComparison.OrdinalIgnoreCase));
                    if (existingDomains.IsEmpty())
                    {
                        domainsList.Add(
                            new DomainContextInformation
                            {
                                DomainLocation = currentDomainLocation,
                                ClientId = providerClientId,
                            });
                    }
                    else
                    {
                        // The duplicate gets a violation, but the loop continues and the list is
                        // still returned. GetStartupGeneralConfiguration then stops early because
                        // of the violation.
                        br.Violations.Add(
                            FrameworkBusinessErrorKinds.StartupRef.IdenticalDataBaseError, // Existing DomainId and DataSetLabel in domainsList : cannot add that data base.
                            BusinessViolationLevel.SimpleError,
                            ResourceTypes.FrameworkResources,
                            "Startup.Errors.IdenticalDataBaseError");
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // On a SqlException, br carries the analyzed error and null is returned instead of
                // a partial list.
                sqlEx.Analyze(br);
                return null;
            }

            return domainsList;
        }
    }
}
