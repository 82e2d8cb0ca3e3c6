using System.Collections.Generic;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Data;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Provides authentication information for the applicative authentication process
    /// </summary>
    public interface IAuthenticationInputProvider
    {
        /// <summary>
        /// Prompts user for authentication if last authentication has failed. 
        /// (wrong login/password in connect window during applicative authentication process)
        /// </summary>
        /// <param name="currentApplicationDomainsList">Domains list for current application</param>
        /// <param name="defaultAuthenticationInfo">Default plain user's autentication informations ( <see cref="ClientAuthenticationInfo.Login">Login</see> and
        /// <see cref="ClientAuthenticationInfo.Password">Password</see> properties are null at first call)</param>
        /// <param name="clientId">Client identification</param>
        /// <param name="isApplicationDomainInitialized">Indicates if current app is initialised for the connected domain</param>
        /// <param name="domainDataSetLabel">Theme in current authenticated domain. Value of <see cref="DomainDescription.GlobalThemeName">DomainDescription.GlobalThemeName</see> if domain found</param>
        /// <param name="forcingMode">Choosed forcing mode</param>
        /// <param name="authenticationBr">Business result of authentication process</param>
        /// <returns>Authenticated user</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Br")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#")]
        User Authenticate(IEnumerable<DomainContextInformation> currentApplicationDomainsList, ClientAuthenticationInfo defaultAuthenticationInfo, out string clientId, out bool isApplicationDomainInitialized, ref string domainDataSetLabel, out ForcingMode forcingMode, out BusinessResult authenticationBr);

        /// <summary>
        /// Called if authentication process generated a warning.
        /// </summary>
        /// <param name="errorMessage">logging Error message</param>
        void OnWarning(string errorMessage);

        /// <summary>
        /// Called when authentication process failed.
        /// </summary>
        void OnAuthenticationFail();

    }
}
