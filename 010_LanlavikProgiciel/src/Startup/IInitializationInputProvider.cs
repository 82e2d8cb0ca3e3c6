using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Interface for the providers of input values for database and users initialization
    /// </summary>
    public interface IInitializationInputProvider
    {
        /// <summary>
        /// Get user's choice on how to implements new domains (Hosted or with connection info)
        /// </summary>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>The domain creation response</returns>
        DomainCreationResponse GetDomainCreationMode(out BusinessResult br);

        /// <summary>
        /// Gets the user entries.
        /// </summary>
        /// <param name="usersManagementMode">The users management mode.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>The domain initialization informations.</returns>
        DomainInitializationInfo GetDomainInitializationInfo(UsersManagementMode usersManagementMode, out BusinessResult br);
        
        /// <summary>
        /// Gets the current SQL Server instance.
        /// </summary>
        /// <param name="sqlServerInstanceList">The SQL Server instance list.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>The current SQL Server instance.</returns>
        string GetCurrentSqlServerInstance(IEnumerable<SqlServerInstance> sqlServerInstanceList, out BusinessResult br);

        /// <summary>
        /// Launches a WizardForm to Choose wanted functions.
        /// </summary>
        /// <param name="userDirectoryInfo">user directory info</param>
        void ActivateFunctions(UserDirectoryInfo userDirectoryInfo);
    }
}
