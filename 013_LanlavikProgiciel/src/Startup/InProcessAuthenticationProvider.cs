namespace Lanlavik.Progiciel.Startup
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Data;
    using Data.Domain;
    using Data.Licence;
    using global::Lanlavik.Data;
    using global::Lanlavik.Data.SqlClient;
    using global::Lanlavik.Progiciel.ServiceModel;

    /// <summary>
    /// Represents a Service Provider for Authentication usage through .NET Remoting Infrastructure.
    /// </summary>
    public partial class InProcessAuthenticationProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InProcessAuthenticationProvider"/> class.
        /// </summary>
        /// <remarks>
        /// Required by .NET Remoting Infrastructure.
        /// </remarks>
        internal InProcessAuthenticationProvider()
        {
        }

        /// <summary>
        /// Authenticates using the specified domain.
        /// </summary>
        /// <param name="domain">The specified domain.</param>
        internal InProcessAuthenticationProvider(DomainLocation domain)
        {
            // Writes into whatever context CurrentServiceContext resolves to, which is normally
            // the ambient one.
            CurrentServiceContext.DomainLocation = domain;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InProcessAuthenticationProvider"/> class.
        /// Prepares context information.
        /// </summary>
        /// <param name="contextInfo">The context info.</param>
        public InProcessAuthenticationProvider(InProcessAuthenticationContextInfo contextInfo)
        {
            // The constructor mutates the shared service context; a new provider instance
            // therefore redirects later calls on the same context.
            CurrentServiceContext.DomainId = contextInfo.DomainId;
            CurrentServiceContext.DataSetLabel = contextInfo.DatasetLabel;
            CurrentServiceContext.ClientId = contextInfo.ClientId;
        }

        /// <summary>
        /// Authenticates using the specified authentication info and checks if application domain context is initialized.
        /// </summary>
        /// <param name="authenticationInfo">The authentication info.</param>
        /// <param name="isApplicationDomainInitialized">When true, signifies that the application domain context is initialized.</param>
        /// <param name="br">The br.</param>
        /// <returns>The current user.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public User Authenticate(AuthenticationInfo authenticationInfo, out bool isApplicationDomainInitialized, out BusinessResult br)
        {
            return this.Authenticate(authenticationInfo, false, out isApplicationDomainInitialized, out br);
        }

        /// <summary>
        /// Authenticates the specified authentication info and checks if application domain context is initialized.
        /// </summary>
        /// <param name="authenticationInfo">The authentication info.</param>
        /// <param name="checkedAccess">if set to <c>true</c> [checked access].</param>
        /// <param name="isApplicationDomainInitialized">True when the application domain context is initialized. False otherwise.</param>
        /// <param name="br">The business result.</param>
        /// <returns>The current user.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:")]
        public User Authenticate(AuthenticationInfo authenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, out BusinessResult br)
        {
            // Throws before br is assigned when authenticationInfo is null.
            Lanlavik.Requires.NotNull(authenticationInfo, "authenticationInfo");
            br = new BusinessResult();
            isApplicationDomainInitialized = true;

            // Userdirectorymanager Call Authenticate User Domain aware
            BusinessResult localBr;
            User authenticatedUser;
            // Checked access only looks up the login without verifying a password, so it must be
            // used only when the caller has already been trusted.
            if (checkedAccess)
            {
                authenticatedUser = UserDirectory.GetUser(authenticationInfo.DomainId, authenticationInfo.UserLogin, out localBr);
                br.Merge(localBr);
            }
            else
            {
                authenticatedUser = UserDirectory.AuthenticateUser(authenticationInfo, out localBr);
                br.Merge(localBr);
            }

            if (authenticatedUser != null)
            {
                CurrentServiceContext.UserId = authenticatedUser.Id.ToString();
                ////When all mode are available, no more set in mono/multi domains
                if (authenticatedUser.Domain == null || authenticatedUser.Domain.Id < 0)
                {
                    authenticatedUser.Domain = new DomainDescription
                                                                      {
                                                                          Id = authenticationInfo.DomainId,
                                                                          Name = authenticationInfo.DomainName,
                                                                      };
                }
                else
                {
                    CurrentServiceContext.DomainId = authenticatedUser.Domain.Id;

                    // Reuses localBr by ref, so the lookup's violations are merged here and may be
                    // merged a second time.
                    isApplicationDomainInitialized = ServiceApplicationInstance.IsApplicationDomainInitialized(authenticatedUser.Domain.Id, ref localBr);
                    br.Merge(localBr);
                }

                // After authentication and before user is logged in - do some checks
                bool afterAuthenticationCheck = this.AfterAuthentication(authenticatedUser, out localBr);
                if (!afterAuthenticationCheck)
                {
                    br.Merge(localBr);
                    // A failed post-authentication check returns null even though the credentials
                    // were valid; the context UserId has already been set.
                    return null;
                }

                br.Merge(localBr);

                this.OnSucessAuthentication(authenticatedUser, out localBr);
                br.Merge(localBr);
            }

            return authenticatedUser;
        }

        /// <summary>
        /// Checks if Maintenance Service returns an active maintenance.
        /// </summary>
        /// <param name="authenticatedUser">The authenticated user.</param>
        /// <param name="br">Returned business result containing the warning.</param>
        /// <returns>The authenticated.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        internal virtual bool AfterAuthentication(User authenticatedUser, out BusinessResult br)
        {
            br = new BusinessResult();
            if (ServiceApplicationInstance.CheckActiveMaintenanceAfterAuthentication())
            {
                var wsM = new MaintenanceService();
                var activeMaintenance = wsM.GetActiveMaintenance();

                if (activeMaintenance.Value != null)
                {
                    // Only a maintenance already started blocks sign-in; one planned for later
                    // lets the user through. Local time is used for the comparison.
                    if (DateTime.Now >= activeMaintenance.Value.PlannedBegin)
                    {
                        // The resource message expects its end date and time in positions 2 and 3;
                        // positions 0 and 1 are filled with placeholders.
                        var message = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            FrameworkResources.Instance.GetString(activeMaintenance.Value.AlertMessageId),
                            "dummy",
                            "dummy",
                            activeMaintenance.Value.PlannedEnd.Date.ToString("d", System.Globalization.CultureInfo.CurrentCulture),
                            activeMaintenance.Value.PlannedEnd.ToString("t", System.Globalization.CultureInfo.CurrentCulture));
                        br.AddWarning(FrameworkBusinessErrorKinds.StartupRef.ActiveMaintenanceAlert, message);
                        return false;
                    }
                }
            }

            BusinessResult brProxxy;

            // Proxy violations are merged only when the application check fails; the return value
            // then reflects both checks through br.IsSuccess.
            if (!ServiceApplicationInstance.AfterAuthentication(authenticatedUser, out brProxxy))
            {
                br.Merge(brProxxy);
            }

            return br.IsSuccess;
        }

        /// <summary>
        /// Determines whether the specified authentication info is successful
        /// providing further information about if the application is initialized.
        /// </summary>
        /// <param name="authenticatedUser">The authenticated user.</param>
        /// <param name="br">The br.</param>
        private void OnSucessAuthentication(User authenticatedUser, out BusinessResult br)
        {
            Lanlavik.Requires.NotNull(authenticatedUser, "authenticatedUser");

            br = new BusinessResult();
            var hostingType = this.ServiceConfiguration.HostingType.ToString().GetValueOfEnum<HostingType>();
            if (hostingType == HostingType.StandAlone)
            {
                // Propose to all administrator users to check the database size
                if (authenticatedUser.IsRoot || this.UserDirectory.IsApplicationAdmin(authenticatedUser.Id))
                {
                    this.CheckCurrentDatabaseSize(br);
                }
            }
        }

        /// <summary>
        /// Checks the current database size size and alert if needed.
        /// </summary>
        /// <param name="br">Differed initialization of Business result member.</param>
        private void CheckCurrentDatabaseSize(BusinessResult br)
        {
            Lanlavik.Requires.NotNull(br, "br");

            DomainLocation domain = this.CurrentServiceContext.DomainLocation;
            // Without a fully located domain the size check is skipped silently.
            if (domain == null || string.IsNullOrEmpty(domain.DataSource) || string.IsNullOrEmpty(domain.DataBaseName))
            {
                return;
            }

            var dataSource = domain.DataSource;
            var databaseName = domain.DataBaseName;
            try
            {
                bool isDatabaseSizeOverLimit = this.IsDatabaseSizeOverLimit(dataSource, databaseName);
                if (isDatabaseSizeOverLimit)
                {
                    br.Violations.Add(
                        global::Lanlavik.Data.BusinessErrorKinds.DatabaseRef.DatabaseSizeLimitWarning,
                        global::Lanlavik.Data.BusinessViolationLevel.Warning,
                        global::Lanlavik.Data.Internal.ResourceTypes.FrameworkResources,
                        "Errors.DatabaseReachedSizeLimitWarning");
                }
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                sqlEx.Analyze(br);
            }
            catch (global::Lanlavik.Data.SqlClient.SqlHelperException sqlHelperEx)
            {
                (sqlHelperEx.InnerException as System.Data.SqlClient.SqlException).Analyze(br);
            }
        }

        /// <summary>
        /// Determines whether the database size is over limit.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns><c>true</c> if the database size is over limit; otherwise <c>false</c>.</returns>
        private bool IsDatabaseSizeOverLimit(string dataSource, string databaseName)
        {
            ISqlHelperCheckDataBaseSize helper = this.SqlHelperCheckDataBaseSize;
            // CheckDatabaseSize returns true when the size is acceptable, so its result is negated
            // to mean over the limit.
            bool result = !helper.CheckDatabaseSize(dataSource, databaseName);

            return result;
        }

        /// <summary>
        /// Gets the installed licence for the current application.
        /// </summary>
        /// <param name="br">The business result.</param>
        /// <returns>The current licence.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public InstalledLicence GetCurrentLicence(out BusinessResult br)
        {
            br = new BusinessResult();
            return this.CurrentServiceContext.InstalledLicence;
        }
    }
}
