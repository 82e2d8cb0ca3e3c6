using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// interface for the providers of <see cref="DomainContextInformation"/> objects.
    /// </summary>
    public interface IDomainsProvider
    {
        /// <summary>
        /// Gets the specific cases managed by this authentication provider.
        /// </summary>
        /// <value>The specific cases.</value>
        AuthenticationSpecificCases AuthenticationSpecificCases { get; }

        /// <summary>
        /// Creates a new domain with its first root user. The user login will be "root" by default.
        /// </summary>
        /// <param name="domainInfo">The domain info.</param>
        /// <param name="firstUser">First user of the domain.</param>
        /// <param name="br">The BusinessResult object.</param>
        void CreateDomain(DomainDescription domainInfo, User firstUser, out BusinessResult br);

        /// <summary>
        /// Gets an enumeration of domains available for current application.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="applicationInfo">The application initialization info.</param>
        /// <param name="br">Technical result of contract invocation.</param>
        /// <returns>The list of domain context information.</returns>
        IEnumerable<DomainContextInformation> GetApplicationDomainsList(string clientId, ApplicationDescription applicationInfo, out BusinessResult br);

        /// <summary>
        /// Determines whether a domain exists.
        /// </summary>
        /// <param name="domainId">Id of the domain</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>
        ///   <c>true</c> if a domain exists; otherwise, <c>false</c>.
        /// </returns>
        bool DomainExists(int domainId, out BusinessResult br);

        /// <summary>
        /// Returns a <see cref="StartupGeneralConfiguration"/> object initialized with the current values.
        /// </summary>
        /// <param name="applicationInfo">The application initialization info.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>
        /// A <see cref="StartupGeneralConfiguration"/> object.
        /// </returns>
        StartupGeneralConfiguration GetStartupGeneralConfiguration(ApplicationDescription applicationInfo, out BusinessResult br);

        /// <summary>
        /// Gets the current session's server configuration.
        /// </summary>
        /// <returns>
        /// A <see cref="ServerConfiguration"/> object.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        ServerConfiguration GetServerConfiguration();

        /// <summary>
        /// Authenticates the user defined by authenticationInfo
        /// </summary>
        /// <param name="authenticationInfo">The user authentication info.</param>
        /// <param name="checkedAccess">True if access to application must be checked (usefull if only admin can access to application)</param>
        /// <param name="isApplicationDomainInitialized">BCO Initializations for a new domain has been done just after login ?</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>
        /// If authentication is OK, returns an instance of User, else throws an LanlavikException.
        /// </returns>
        /// <remarks>In case of success, <see cref="T:System.Threading.Thread.CurrentPrincipal" /> is replaced
        /// by a new instance of IPPrincipal containing a user object with the require values.</remarks>
        User Authenticate(AuthenticationInfo authenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, out BusinessResult br);

        /// <summary>
        /// Sends the new password to the mail address.   
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="userLogin">The login of the user.</param>
        /// <param name="userMail">The user mail.</param>
        /// <param name="friendlyApplicationName">Name of the friendly application.</param>
        /// <param name="br">The BusinessResult object.</param>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId="Login")]
        void SendNewPassword(int domainId, string userLogin, string userMail, string friendlyApplicationName, out BusinessResult br);

        /// <summary>
        /// Changes the old user password.
        /// </summary>
        /// <param name="userId">Id of the user.</param>
        /// <param name="oldPassword">The old password.</param>
        /// <param name="newPassword">The new password.</param>
        /// <param name="br">The BusinessResult object.</param>
        void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br);

        /// <summary>
        /// Changes the old user password.
        /// </summary>
        /// <param name="domainId">Id of the domain.</param>
        /// <param name="userLogin">The login of the user.</param>
        /// <param name="newPassword">The new password.</param>
        /// <param name="br">The BusinessResult object.</param>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId="Login")]
        void ChangePassword(int domainId, string userLogin, string newPassword, out BusinessResult br);

        /// <summary>
        /// Determines whether the specified user is root.
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        /// <param name="userLogin">The user login.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>
        /// Is user root ?
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId="Login")]
        bool IsUserRoot(int domainId, string userLogin, out BusinessResult br);

        /// <summary>
        /// Gets an enumeration on "root" users in a domain only if it has an e-mail address.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>An enumeration of users</returns>
        IEnumerable<User> GetRootUsersInDomain(DomainDescription domain, out BusinessResult br);

        /// <summary>
        /// Initializes the user directory tables.
        /// </summary>
        /// <param name="br">The BusinessResult object.</param>
        void InitializeUserDirectory(out BusinessResult br);
        
        /// <summary>
        /// Determines whether the specified user has an e-mail address.
        /// </summary>
        /// <param name="domainId">Id of the domain.</param>
        /// <param name="userLogin">The login of the user.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>
        ///   <c>true</c> if the user has an e-mail address; otherwise, <c>false</c>.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId="Login")]
        bool HasUserEmailAddress(int domainId, string userLogin, out BusinessResult br);
        
        /// <summary>
        /// Invalidates caches of domains list.
        /// </summary>
        void InvalidateDomainsCache();

        /// <summary>
        /// Clears the domains cache.
        /// </summary>
        /// <remarks>To be used when reopening IP services</remarks>
        void ClearDomainsCache();

        /// <summary>
        /// Gets the hosting type to use
        /// </summary>
        HostingType HostingType { get; }

        /// <summary>
        /// For hosting app : true if iw_services > ip_instances > smo_instances > App_ID and iw_services > ip_instances > LanlavikPortal -> Services_ApplicationsDefinition
        /// For hosted app : true if the first LanlavikPortal database is hosting app, otherwise false
        /// </summary>
        /// <returns>Check if we are connected to a hosting or hosted app</returns>
        bool IsHostedApp();

        /// <summary>
        /// Gets a list of SQL Server instances from Sql_Instances
        /// </summary>
        IEnumerable<string> SqlServerInstanceConnectionStrings { get; }

        /// <summary>
        /// Checks that Authentication_SmtpServer_Host, Authentication_SmtpServer_Port, Authentication_SmtpServer_EnableSsl and kernel_Mail_Password configured
        /// </summary>
        /// <returns>IsSendPasswordMailEnabled</returns>
        bool IsPasswordSendingEnabled();
    }
}
