using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using Lanlavik.Backup;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Service de sauvegarde IP : historique, paramètres et contrat de sauvegarde web des domaines, en plus du service de sauvegarde IW.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBackupService : IBackupBaseService
    {
        /// <summary>
        /// With the ServiceContext, we fill the PackageFilter
        /// </summary>
        [OperationContract]
        BusinessResult<BackupFilter> CompletPackageFilter(PackageFilter packageFilter);

        /// <summary>
        /// Get the backup's history
        /// </summary>
        [OperationContract]
        BusinessResult<Collection<BackupFileInfo>> GetHistory(DomainFilter domainFilter);

        /// <summary>
        /// Update one history line backup
        /// </summary>
        [OperationContract]
        BusinessResult<bool> UpdateHistory(BackupFileInfo backupInfo, BackupStatusInfo statusInfo);

        /// <summary>
        /// Create the local backup settings if not exist or return it
        /// </summary>
        [OperationContract]
        BusinessResult<BackupSettings> GetSettings(DomainFilter domainFilter);

        /// <summary>
        /// Update the settings
        /// </summary>
        [OperationContract]
        BusinessResult<bool> UpdateSettings(BackupSettings backupSettings);

        /// <summary>
        /// Get the size for next backup full
        /// </summary>
        [OperationContract]
        BusinessResult<long?> GetEstimateSizeNextBackup(DomainFilter domainFilter, BackupContentType contentType);

        /// <summary>
        /// Verify the validation contract for a domain with report service
        /// </summary>
        [OperationContract]
        BusinessResult<bool> GetValidationContract(DomainFilter domainFilter, BackupLocation locationWeb);

        /// <summary>
        /// Control the validation contract for a domain with report service
        /// </summary>
        [OperationContract]
        BusinessResult<bool> SetValidationContract(DomainFilter domainFilter, BackupLocation locationWeb);

        /// <summary>
        /// ExistDataBase
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExistDataBase(string applicationName, int idDomain, Version versionBase, string dataSetLabel);
    }
}
