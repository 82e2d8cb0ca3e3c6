/*
 * Logging in through AuthenticationService gives a token whose claims for login, domain id and
 * data set label the token reader recovers, and the reader refuses the same token once its
 * signature segment is changed. A wrong password gives no token and a WrongPassword violation.
 * Both tests go through Login. It installs an in-memory user directory, a stub service
 * application, shared hosting settings and a "net.pipe" call context. It then undoes all of them
 * in a finally block, because every one of them is static state that other tests share.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.IdentityModel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The token AuthenticationService issues at login, read back by the services' token reader.
    /// </summary>
    public class AuthenticationTokenTests
    {
        /// <summary>
        /// Holds one domain, id 7 named "Ferme", and one user with the login and password that the
        /// tests send. The user's Id is a new Guid for each instance.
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

        /// <summary>The server application: every domain initialized, no maintenance check.</summary>
        private sealed class Farm : ServiceApplication
        {
            /// <summary>
            /// IsApplicationDomainInitialized answers true for every domain id, so login never
            /// stops on domain initialization.
            /// </summary>
            public override bool IsApplicationDomainInitialized(int domainId, ref BusinessResult br) { return true; }
            public override bool CheckActiveMaintenanceAfterAuthentication() { return false; }
            /// <summary>
            /// The database-creation members return only default, empty or null values.
            /// </summary>
            public override DataBaseCreationMode ApplicationDataBaseCreationMode { get { return default(DataBaseCreationMode); } }
            public override BusinessResult GetDataBaseInitializationByCode(DataBaseCreationContext dbCreationContext, string dataSource, string logicalDataBaseName) { return new BusinessResult(); }
            public override IEnumerable<string> GetDataBaseInitializationSqlRequests(DataBaseCreationContext dbCreationContext) { return new string[0]; }
            public override DataBaseFiles GetApplicationDataBaseReferenceFiles(DataBaseCreationContext dbCreationContext) { return null; }
        }

        [Fact]
        public void TheLoginTokenIsReadBackAndAnAlteredOneIsRefused()
        {
            BusinessResult br;
            string token = Login("s3cret", out br);

            ClaimsPrincipal principal = JsonWebTokenManager.GetPrincipal(token);
            Assert.Equal("jdupont", principal.FindFirst("Login").Value);
            // The claim holds the domain id as the text "7", from the DomainId = 7 that Login
            // sends.
            Assert.Equal("7", principal.FindFirst("DomainId").Value);
            // The label is not in AuthenticationInfo. It comes from
            // ServiceContext.Current.DataSetLabel, which Login sets before it authenticates.
            Assert.Equal("Principal", principal.FindFirst("DataSetLabel").Value);

            string[] parts = token.Split('.');
            // Moves the first character of the third segment to its end, so "abcd" becomes "bcda".
            // Header and payload stay intact, so only the signature check can refuse the token,
            // and GetPrincipal gives null.
            parts[2] = parts[2].Substring(1) + parts[2][0];
            Assert.Null(JsonWebTokenManager.GetPrincipal(string.Join(".", parts)));
        }

        [Fact]
        public void AWrongPasswordGivesNoToken()
        {
            BusinessResult br;

            // The password differs from the stored "s3cret" only in case, and that is enough for
            // the login to be refused.
            Assert.Null(Login("S3CRET", out br));
            Assert.True(br.HasViolations(FrameworkBusinessErrorKinds.DomainRef.WrongPassword));
        }

        /// <summary>Logs jdupont in, in a call context on data set "Principal", as the services do.</summary>
        private static string Login(string password, out BusinessResult br)
        {
            // Keeps the shared hosting type and params folder so that the finally block can put
            // them back.
            ServiceSection service = SetupParameters.Default.Service;
            string hostingType = service.HostingType, paramsFolder = service.ServicesParamsDirectoryPath;
            service.HostingType = "Shared";
            service.ServicesParamsDirectoryPath = System.IO.Path.GetTempPath();
            UserDirectoryManager.LoadUserDirectoryService(new Directory());
            InProcessAuthenticationProvider.ServiceApplicationInstance = new Farm();
            // The context must exist before the try block reads ServiceContext.Current. Clearing
            // NonWcfContext in the finally block removes it again.
            ServiceContextBase.SetCurrentContext("net.pipe", new ServiceContextBase("net.pipe"));
            try
            {
                ServiceContext.Current.DataSetLabel = "Principal";
                bool initialized;
                // Gives the token, or null when authentication fails. In that case br holds the
                // violations. The initialized output is not used.
                return new AuthenticationService().AuthenticateForToken(
                    new AuthenticationInfo { DomainId = 7, DomainName = "Ferme", UserLogin = "jdupont", UserPass = password }, false, out initialized, out br);
            }
            finally
            {
                ServiceContextBase.NonWcfContext = null;
                InProcessAuthenticationProvider.ServiceApplicationInstance = null;
                UserDirectoryManager.DirectoryService = null;
                service.HostingType = hostingType;
                service.ServicesParamsDirectoryPath = paramsFolder;
            }
        }
    }
}
