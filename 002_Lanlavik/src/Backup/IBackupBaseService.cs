using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;
using Lanlavik.Data.Process;
using Lanlavik.ServiceModel;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;

namespace Lanlavik.Backup
{
    /// <summary>
    /// Backup contract. Unlike the one-way and streaming contracts, this one derives from
    /// IServiceBase, and each operation wraps its outcome in a BusinessResult.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBackupBaseService : IServiceBase
    {
        /// <summary>
        /// Rechercher des backups sur un serveur
        /// </summary>
        [OperationContract]
        BusinessResult<PackageFileInfoCollection> ResearchPackagesFromServer(BackupLocation location, PackageFilter packageFilter);

        /// <summary>
        /// Rechercher un backup sur un serveur
        /// </summary>
        [OperationContract]
        BusinessResult<PackageFileInfoCollection> ResearchMatchPackagesFromServer(BackupLocation location, PackageFilter packageFilter, string matchFileName);

        /// <summary>
        /// Rechercher des backups sur le DropBox
        /// </summary>
        [OperationContract]
        BusinessResult<PackageFileInfoCollection> ResearchPackagesFromWeb(BackupLocation location, PackageFilter packageFilter);

        /// <summary>
        /// Rechercher un backup sur le DropBox
        /// </summary>
        [OperationContract]
        BusinessResult<PackageFileInfoCollection> ResearchMatchPackagesFromWeb(BackupLocation location, PackageFilter packageFilter, string matchFileName);

        /// <summary>
        /// Supprimer des backups du serveur
        /// </summary>
        [OperationContract]
        BusinessResult<bool> DeletePackagesFromServer(Collection<PackageFileInfo> backups);

        /// <summary>
        /// Supprimer un backup du DropBox
        /// </summary>
        [OperationContract]
        BusinessResult<bool> DeletePackagesFromWeb(Collection<PackageFileInfo> backups);

        /// <summary>
        /// Renvoie la liste des emplacements sur lesquels lire et ecrire des backups
        /// </summary>
        [OperationContract]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        BusinessResult<Collection<BackupLocation>> GetLocations();
        
        /// <summary>
        /// Obtenir l'espace disponible pour un dossier du serveur de backup
        /// </summary>
        [OperationContract]
        BusinessResult<long> GetAvailableSpaceFromServer(BackupLocation location);

        /// <summary>
        /// Obtenir l'espace disponible pour un dossier du serveur de backup
        /// </summary>
        [OperationContract]
        BusinessResult<long> GetAvailableSpaceFromWeb(BackupLocation location);

        /// <summary>
        /// Vérifier qu'il y a assez d'espace sur le disque que les contenus pour effectuer un export
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ControlFreeSpaceForWorking(ContainerRootDescription description);

        /// <summary>
        /// Créer un processus de generation de backup
        /// </summary>
        [OperationContract]
        BusinessResult CreateGenerateProcess(Guid idProcess);

        /// <summary>
        /// Restore needs a connection context, but generation does not. Keep the same idProcess to
        /// query or cancel the process later.
        /// </summary>
        [OperationContract]
        BusinessResult CreateRestoreProcess(Guid idProcess, ContextConnection contextConnection);

        /// <summary>
        /// Looks up a generation process by the Guid passed to CreateGenerateProcess.
        /// </summary>
        [OperationContract]
        BusinessResult<ProcessStatus> GetGenerateProcessStatus(Guid idProcess);

        /// <summary>
        /// Restore status also takes the connection context, matching CreateRestoreProcess.
        /// </summary>
        [OperationContract]
        BusinessResult<ProcessStatus> GetRestoreProcessStatus(Guid idProcess, ContextConnection contextConnection);

        /// <summary>
        /// Takes only the process Guid. The signature does not tell generation and restore
        /// processes apart.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> CancelProcess(Guid idProcess);

        /// <summary>
        /// Takes no arguments. The new BackupLocation comes back in the result.
        /// </summary>
        [OperationContract]
        BusinessResult<BackupLocation> CreateLocationServer();
    }
}
