using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Backup;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Data.Package;
using Lanlavik.Rights;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Backup
{
	/// <summary>
	/// Backup controller interface.
	/// </summary>
	public interface IBackupController
	{
		/// <summary>
		/// Monitor of the backup process
		/// </summary>
		IBackupProcessMonitor ProcessMonitor { get; }

		/// <summary>
		/// Generates a backup with the given arguments
		/// </summary>
		/// <param name="args">Backup generation arguments</param>
		/// <returns>Operation result</returns>
		BusinessResult<bool> GenerateArgs(GenerateArgs args);

		/// <summary>
		/// Restores a backup with the given arguments
		/// </summary>
		/// <param name="args">Restoration arguments</param>
		/// <returns>Operation result</returns>
		BusinessResult<bool> RestoreArgs(RestoreArgs args);

		/// <summary>
		/// Manages the backup settings
		/// </summary>
		/// <param name="rights">Rights of the current user</param>
		/// <returns>Operation result</returns>
		BusinessResult ManageBackupSettings(RightType rights);

		/// <summary>
		/// Raises the given business result
		/// </summary>
		/// <param name="br">Business result to raise</param>
		void ThrowBusinessResult(BusinessResult br);
	}

	/// <summary>
	/// BackupDataProvider interface.
	/// </summary>
	public interface IBackupDataProvider : IBackupDataProviderBase
	{        
		/// <summary>
		/// Get History of backup files
		/// </summary>
		/// <param name="domainFilter">Domains filter. May be a null reference.</param>
        IEnumerable<BackupFileInfo> GetHistory(DomainFilter domainFilter, out BusinessResult br);

        /// <summary>
        /// To update status of backup in history.
        /// </summary>
        bool UpdateHistory(BackupFileInfo backup, BackupStatusInfo statusInfo, out BusinessResult br);


        /// <summary>
        /// Get backup settings
        /// </summary>
        /// <param name="domainFilter">Indicate the domain to filter</param>
        /// <returns>Backup settings</returns>
        BackupSettings GetBackupSettings(DomainFilter domainFilter, out BusinessResult br);

        /// <summary>
        /// Provide current context information
        /// </summary>
        ClientContext CurrentClientContext { get; }

        /// <summary>
        /// Provide configuration information (see See <see cref="ConfigurationType"/>)
        /// </summary>
        ConfigurationType CurrentConfigurationType { get; }

        /// <summary>
        /// To updatethe backup settings
        /// </summary>
        void UpdateSettings(BackupSettings settings, out BusinessResult br);

        /// <summary>
        /// Get the estimation of backup size.
        /// </summary>
        /// <returns>The estimation of backup size in octet</returns>
        long? GetBackupSizeEstimation(BackupDescription description, out BusinessResult br);

        /// <summary>
        /// To know if the msSql Server (or the location database) must be check if the BackupDir is 
        /// shared with local directory on application server.
        /// </summary>
        /// <param name="domainFilter">Backup settings filter. May be a null reference.</param>
        /// <param name="location">Where to backup (Local or web)</param>
        /// <returns>True if the contract is checked</returns>
        bool GetValidationContract(DomainFilter domainFilter, BackupLocation location, out BusinessResult br);


        /// <summary>
        /// To set the mssql contract with the backup directory.
        /// </summary>
        /// <param name="domainFilter">Domain filter. May be a null reference.</param>
        /// <param name="location">Where to backup (Local or web)</param>
        void SetValidationContract(DomainFilter domainFilter, BackupLocation location, out BusinessResult br);

        /// <summary>
        /// Make a backup filter by completing the packageFilter
        /// </summary>
        /// <param name="packageFilter">The package filter to complete. May be a null</param>
        /// <returns>the backup filter</returns>
        /// <exception cref="ArgumentNullException">if packageFilter is null</exception>
        BackupFilter CompletPackageFilter(PackageFilter packageFilter);

        /// <summary>
        /// Tells if the database Applicaton/domain/theme datbase exist.
        /// </summary>
        /// <param name="applicationName">Application name</param>
        /// <param name="idDomain">Identifier of the domain</param>
        /// <param name="versionBase">Version of the database</param>
        /// <param name="dataSetLabel">Theme used for database</param>
        /// <returns>true if exist otherwise false</returns>
        /// <exception cref="ArgumentException">if dataSetLabel is empty or null</exception>
        /// <remarks>This methode work on sql server then calculte the ip database name with
        /// applicationName, idDomain, versionBase, and dataSetLabel.</remarks>
        bool ExistDataBase(string applicationName, int idDomain, Version versionBase, string dataSetLabel);

    }
}
