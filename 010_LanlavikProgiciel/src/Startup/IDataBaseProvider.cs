using System;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Domain;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// interface for the providers of logical database (or domain) operations
    /// </summary>
    public interface IDataBaseProvider
    {
        /// <summary>
        /// Creates a logical database (or domain) for an application.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="applicationInfo">The application initialization info.</param>
        /// <param name="initializationInfo">The initialization info.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>The domain initialization response.</returns>
        /// <exception cref="ArgumentException">if data source does not exist</exception>
        /// <exception cref="ArgumentNullException">If data source or domain initialization info is null.</exception>
        /// <exception cref="ArgumentNullException">If application name or friendly name is null or empty.</exception>
        DomainInitializationResponse CreateDomain(string dataSource, ApplicationDescription applicationInfo, DomainInitializationInfo initializationInfo, out BusinessResult br);

        /// <summary>
        /// Converts from Intégration domain to a domain known by multiports.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="applicationInfo">The application initialization info.</param>
        /// <param name="initializationInfo">The initialization info.</param>
        /// <param name="br">The BusinessResult object.</param>
        /// <returns>The domain initialization response.</returns>
        /// <exception cref="ArgumentException">if data source does not exist</exception>
        /// <exception cref="ArgumentNullException">If data source or domain initialization info is null.</exception>
        /// <exception cref="ArgumentNullException">If application name or friendly name is null or empty.</exception>
        DomainInitializationResponse ConvertToDomain(string dataSource, ApplicationDescription applicationInfo, DomainInitializationInfo initializationInfo, out BusinessResult br);

        /// <summary>
        /// Gets or sets the name - used by the LoadInDataMode class - of the logical database (or domain) to use (BC_Code if null or empty)
        /// </summary>
        string LogicalDataBaseName { get; set; }
    }
}
