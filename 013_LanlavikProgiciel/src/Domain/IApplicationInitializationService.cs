using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Domain
{
    /// <summary>
    /// Service d'initialisation applicative : création et conversion de domaines, instances SQL Server.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IApplicationInitializationService
    {
        /// <summary>
        /// CreateDomain
        /// </summary>
        [OperationContract]
        DomainInitializationResponse CreateDomain(DomainInitializationParameters domainInitializationParameters);

        /// <summary>
        /// ConvertToDomain
        /// </summary>
        [OperationContract]
        DomainInitializationResponse ConvertToDomain(DomainInitializationParameters domainInitializationParameters);

        /// <summary>
        /// GetSqlServerInstances
        /// </summary>
        [OperationContract]
        IEnumerable<string> GetSqlServerInstances(out BusinessResult br);

        /// <summary>
        /// Gets sql servers with their version.
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<SqlServerInstance>> GetSqlServerInstancesVersionFiltered(bool filterOlderVersion);

        /// <summary>
        /// DomainExistsInDatabase
        /// </summary>
        [OperationContract]
        bool DomainExistsInDatabase(int domainId,string currentApplicationName, out BusinessResult br);
    }
}
