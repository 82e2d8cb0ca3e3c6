using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Domain;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Informations d'instances SQL Server de l'initialisation de l'application, demandées au service d'initialisation.
    /// </summary>
    public class ApplicationInitializationDataProvider : IApplicationInitializationDataProvider
    {
        /// <summary>
        /// Déclaration
        /// </summary>
        public static readonly ObjectDescription<ApplicationInitializationDataProvider> Description = new ObjectDescription<ApplicationInitializationDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Chaînes de connexion des instances connues du serveur.
        /// </summary>
        public IEnumerable<string> GetSqlServerInstances(out BusinessResult br)
        {
            return ServiceProviderHelper<IApplicationInitializationService>.Instance.GetSqlServerInstances(out br);
        }

        /// <summary>
        /// Instances connues du serveur, avec leur version.
        /// </summary>
        public BusinessResult<ReadOnlyCollection<SqlServerInstance>> GetSqlServerInstances()
        {
            BusinessResult<IEnumerable<SqlServerInstance>> instances = ServiceProviderHelper<IApplicationInitializationService>.Instance.GetSqlServerInstancesVersionFiltered(false);
            var result = new BusinessResult<ReadOnlyCollection<SqlServerInstance>>();
            result.Merge(instances);
            result.Value = new ReadOnlyCollection<SqlServerInstance>((instances.Value ?? Enumerable.Empty<SqlServerInstance>()).ToList());
            return result;
        }

        /// <summary>
        /// Instance de la connexion courante, parmi celles connues du serveur (null si elle n'y est pas).
        /// </summary>
        public BusinessResult<SqlServerInstance> GetCurrentSqlServerInstance()
        {
            BusinessResult<ReadOnlyCollection<SqlServerInstance>> instances = GetSqlServerInstances();
            var result = new BusinessResult<SqlServerInstance>();
            result.Merge(instances);
            string dataSource;
            using (var connection = new ConnectBase(ConnectionType.Default))
            {
                dataSource = connection.DataSource;
            }
            result.Value = instances.Value.FirstOrDefault(instance => string.Equals(instance.Name, dataSource, StringComparison.OrdinalIgnoreCase));
            return result;
        }
    }
}
