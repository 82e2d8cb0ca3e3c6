/*
 * Builds DomainInitializationParameters from a licence, an admin user, a SQL Server instance and
 * optional database settings, then hands them to the IApplicationInitializationService resolved
 * through ServiceProviderHelper. CreateDomain uses it to create a new domain, and ConvertToDomain
 * to turn an existing database into one. Both rewind the licence stream first, and both copy the
 * response's Br into the out parameter. ConvertToDomain falls back on LogicalDataBaseName when no
 * database settings are supplied, so that property must be set before such a call.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Security;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Base du provider de base de données
    /// </summary>
    public class DataBaseProvider : IDataBaseProvider
    {

        #region IDataBaseProvider Members

        /// <summary>
        /// Création du domaine 
        /// </summary>
        /// <param name="dataSource">chaîne de connexion de l'instance SQL Server</param>
        /// <param name="applicationInfo">informations de l'application</param>
        /// <param name="initializationInfo">informations permettant l'initialisation du domaine</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>informations sur la crédation du domaine</returns>
        public virtual DomainInitializationResponse CreateDomain(string dataSource, ApplicationDescription applicationInfo, Data.Domain.DomainInitializationInfo initializationInfo, out BusinessResult br)
        {
            // With password encryption on, a null admin password becomes an empty string. The
            // change is made on the caller's DomainAdmin object itself, so the caller sees it
            // afterwards.
            if (Progiciel.Data.Domain.User.EncryptPassword && initializationInfo.DomainAdmin.Password == null)
            {
                initializationInfo.DomainAdmin.Password = string.Empty;
            }
            // The stream is rewound to its start because it may already have been read, for
            // example to load the Licence. Without this, the service would read from wherever the
            // last reader stopped.
            initializationInfo.LicenceInfo.BinaryLicence.Seek(0, System.IO.SeekOrigin.Begin);
            DomainInitializationParameters param = new DomainInitializationParameters
            {
                CurrentApplicationInfo = applicationInfo,
                DomainAdmin = initializationInfo.DomainAdmin,
                DomainInfo = initializationInfo.LicenceInfo.Licence.Domain,
                LicenceStream = initializationInfo.LicenceInfo.BinaryLicence,
                SqlServerInstance = dataSource,
                ClientId = initializationInfo.LicenceInfo.Licence.ClientId,
                DomainCreationMode = initializationInfo.DomainCreationMode
            };
            // Settings are built only when the caller supplied some; otherwise no database
            // settings are assigned here.
            if (initializationInfo.DataBaseInitializationInfo != null)
            {
                // A new object is built instead of passing the caller's: LogicalDataBaseName is
                // forced to empty, and DataSource, the rename flag and DataSetLabel are copied
                // over.
                param.DatabaseInitializationInfo = new Progiciel.Data.Domain.DatabaseInitializationInfo
                {
                    LogicalDataBaseName = string.Empty,
                    DataSource = initializationInfo.DataBaseInitializationInfo.DataSource,
                    RenameAfterInitialization = initializationInfo.DataBaseInitializationInfo.RenameAfterInitialization,
                    DataSetLabel = initializationInfo.DataBaseInitializationInfo.DataSetLabel
                };
            }
            // The response carries its own BusinessResult, which is exposed through br, and the
            // response itself is returned unchanged.
            var result = ServiceProviderHelper<IApplicationInitializationService>.Instance.CreateDomain(param);
            br = result.Br;
            return result;
        }

        /// <summary>
        /// Conversion d'une base de données en domaine
        /// </summary>
        /// <param name="dataSource">chaîne de connexion de l'instance SQL Server</param>
        /// <param name="applicationInfo">informations de l'application</param>
        /// <param name="initializationInfo">informations permettant l'initialisation du domaine</param>
        /// <param name="br">résultat de l'opération</param>
        /// <returns>informations sur la crédation du domaine</returns>
        public virtual DomainInitializationResponse ConvertToDomain(string dataSource, ApplicationDescription applicationInfo, Data.Domain.DomainInitializationInfo initializationInfo, out BusinessResult br)
        {
            // Same rewind as in CreateDomain. Unlike CreateDomain, this path leaves a null admin
            // password as null.
            initializationInfo.LicenceInfo.BinaryLicence.Seek(0, System.IO.SeekOrigin.Begin);
            // If the caller gave database settings, that same instance is passed on. Otherwise a
            // new one uses LogicalDataBaseName with RenameAfterInitialization set to true and no
            // DataSource.
            var param = new DomainInitializationParameters
            {
                CurrentApplicationInfo = applicationInfo,
                DomainInfo = initializationInfo.LicenceInfo.Licence.Domain,
                DomainAdmin = initializationInfo.DomainAdmin,
                LicenceStream = initializationInfo.LicenceInfo.BinaryLicence,
                SqlServerInstance = dataSource,
                ClientId = initializationInfo.LicenceInfo.Licence.ClientId,
                DomainCreationMode = initializationInfo.DomainCreationMode,
                DatabaseInitializationInfo = initializationInfo.DataBaseInitializationInfo ?? new Progiciel.Data.Domain.DatabaseInitializationInfo
                {
                    LogicalDataBaseName = LogicalDataBaseName,
                    RenameAfterInitialization = true
                }
            };
            if (initializationInfo.DataBaseInitializationInfo != null)
            {
                param.DatabaseInitializationInfo.DataSetLabel = initializationInfo.DataBaseInitializationInfo.DataSetLabel;
            }
            var result = ServiceProviderHelper<IApplicationInitializationService>.Instance.ConvertToDomain(param);
            br = result.Br;
            return result;
        }

        /// <summary>
        /// Starts as null and is only read by ConvertToDomain's fallback when no database settings
        /// are supplied.
        /// </summary>
        private string _logicalDataBaseName;
        /// <summary>
        /// Nom logique de la base de données
        /// </summary>
        public string LogicalDataBaseName
        {
            get { return _logicalDataBaseName; }
            set { _logicalDataBaseName = value; }
        }

        #endregion

        #region Description



        /// <summary>
        /// Déclaration
        /// </summary>
        public static ObjectDescription<DataBaseProvider> Description = new ObjectDescription<DataBaseProvider>(ObjectScope.Container);

        #endregion Description
    }
}
