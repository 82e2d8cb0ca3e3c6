/*
 * Exposes backup operations: searching and deleting backup packages at a location, listing
 * possible backup locations, reporting free space, and creating and tracking SQL Server backup and
 * restore processes. Every public method returns a BusinessResult and reports problems as warning
 * violations in it. Most methods validate in sequential steps, each gated on HasViolations, so a
 * later step only dereferences what earlier steps have checked. Package work goes through a new
 * WorkSpaceManager per call. Process records go through one lazily built ProcessStatusAccessor
 * shared by all process methods, on which the restore methods set a ContextConnection before using
 * it.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.ServiceModel;

using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;
using Lanlavik.Data.Process;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.Backup
{
    /// <summary>
    /// Represents the basic IW service for managing backups.
    /// </summary>
    public class BackupBaseService : ServiceBase, IBackupBaseService
    {
        /// <summary>
        /// Backing field for ProcessStatusAccessor; it stays null until the property is first read,
        /// after which the same instance serves every process method on this service object,
        /// together with whatever ContextConnection was last assigned to it.
        /// </summary>
        private Lanlavik.Data.Process.ProcessStatusAccessor _processStatusAccessor;

        /// <summary>
        /// Gets the <see cref="Lanlavik.Data.Process.ProcessStatusAccessor"/>.
        /// </summary>
        protected Lanlavik.Data.Process.ProcessStatusAccessor ProcessStatusAccessor
        {
            get
            {
                // The accessor is built once per service instance, on first read, through the
                // virtual factory, so a derived service that overrides CreateProcessStatusAccessor
                // decides which accessor all process methods share.
                if (_processStatusAccessor == null)
                {
                    _processStatusAccessor = CreateProcessStatusAccessor();
                }
                return _processStatusAccessor;
            }
        }

        /// <summary>
        /// Crée un <see cref="Lanlavik.Data.Process.ProcessStatusAccessor"/>.
        /// </summary>
        /// <returns>retourne un nouvelle instance de la classe <see cref="Lanlavik.Data.Process.ProcessStatusAccessor"/>.</returns>
        protected virtual Lanlavik.Data.Process.ProcessStatusAccessor CreateProcessStatusAccessor()
        {
            // Default factory: builds the accessor with a fixed name argument. Override it in a
            // derived service to supply a different accessor.
            return new Lanlavik.Data.Process.ProcessStatusAccessor("IW.ProcessStatus");
        }
        #region ResearchBackup

        #region  Research Backup for Server

        /// <summary>
        /// Recherche la liste des fichiers de sauvegarde sur un serveur.
        /// </summary>
        /// <param name="location"> lieu de la sauvegarde</param>
        /// <param name="packageFilter">critères de recherche</param>
        /// <remarks>Chemin réseau du fichier de sauvegarde</remarks>
        /// <returns>Liste des fichiers de sauvegarde</returns>
        public virtual BusinessResult<PackageFileInfoCollection> ResearchPackagesFromServer(BackupLocation location, PackageFilter packageFilter)
        {
            // Passes an empty pattern, which makes ResearchMatchPackagesFromServer take the
            // unfiltered ResearchBackupsFrom branch.
            return ResearchMatchPackagesFromServer(location, packageFilter, string.Empty);
        }

        /// <summary>
        /// Recherche la liste des fichiers de sauvegarde sur un serveur.
        /// </summary>
        /// <param name="location"> lieu de la sauvegarde</param>
        /// <param name="packageFilter">critères de recherche</param>
        /// <remarks>Chemin réseau du fichier de sauvegarde</remarks>
        /// <param name="matchFileName">Nom du fichier qui peut contenir des caractères génériques en lucene</param>
        /// <returns>Liste des fichiers de sauvegarde</returns>
        public virtual BusinessResult<PackageFileInfoCollection> ResearchMatchPackagesFromServer(BackupLocation location, PackageFilter packageFilter, string matchFileName)
        {
            // Value starts null and is only set when the workspace search completes without one of
            // the caught exceptions.
            BusinessResult<PackageFileInfoCollection> result = new BusinessResult<PackageFileInfoCollection>();

            // A null location is reported here. The else-if is then skipped, and the HasViolations
            // gates below keep location from being dereferenced.
            if (location == null)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.ResearchError_Location");
            }
            else if (location.LocationKind != BackupLocationKind.Server)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.ResearchError_NoServerLocation");
            }
            // This step runs only once location is known to be non-null and of Server kind, so
            // reading LocationDescription cannot fail on a null location.
            if (!result.HasViolations())
            {
                // A server location must carry a path description. The as-cast yields null for any
                // other description type, and that case is reported here instead of reaching the
                // workspace manager.
                BackupLocationDescriptionPath locServer = location.LocationDescription as BackupLocationDescriptionPath;
                if (locServer == null)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.ResearchError_Path");
                }
            }

            if (!result.HasViolations())
            {
                // A new WorkSpaceManager is created for each call; the service keeps no workspace
                // state between calls.
                WorkSpaceManager manager = new WorkSpaceManager();

                try
                {
                    // Null and empty patterns both take the plain search. Any other string goes to
                    // ResearchMatchBackupsFrom together with the same filter.
                    if (string.IsNullOrEmpty(matchFileName))
                    {
                        result.Value = manager.ResearchBackupsFrom(location, packageFilter);
                    }
                    else
                    {
                        result.Value = manager.ResearchMatchBackupsFrom(location, packageFilter, matchFileName);
                    }

                }
                catch (PackageException except)
                {
                    // Package errors become a warning that carries the exception message. Unlike
                    // the quota case below, they are not logged.
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DefaultBackupError", except.Message);
                }
                catch (QuotaExceededException except)// la taille maximale des datagram envoyés 
                {
                    // Quota failures are logged through BackupProcessManager as well as reported,
                    // so they leave a trace even if the caller ignores the warning.
                    BackupProcessManager.AddExceptToLog(except);
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DefaultBackupError", except.Message);
                }
                catch (WorkSpaceNoSupportException except)// lecteur non géré
                {
                    // Unsupported drives get their own error kind, WorkingOnDriveNoSupportError,
                    // so callers can tell them apart from other search failures. Value stays null.
                    // Exception types not caught here propagate to the caller.
                    result.Violations.Add(BusinessErrorKinds.BackupServices.WorkingOnDriveNoSupportError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DefaultBackupError", except.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// Recherche la liste des fichiers de sauvegarde sur internet.
        /// </summary>
        /// <param name="location"> lieu de la sauvegarde</param>
        /// <param name="packageFilter">Filtre de recherche</param>
        /// <remarks>URL du fichier de sauvegarde</remarks>
        /// <returns>Liste des fichiers de sauvegarde</returns>
        public virtual BusinessResult<PackageFileInfoCollection> ResearchPackagesFromWeb(BackupLocation location, PackageFilter packageFilter)
        {
            // Same delegation as the server variant: an empty pattern selects the unfiltered
            // search.
            return ResearchMatchPackagesFromWeb(location, packageFilter, string.Empty);
        }

        /// <summary>
        /// Recherche la liste des fichiers de sauvegarde sur internet.
        /// </summary>
        /// <param name="location"> lieu de la sauvegarde</param>
        /// <param name="packageFilter">Filtre de recherche</param>
        /// <remarks>Critères de correspondance du nom du fichier à rechercher en lucene</remarks>
        /// <param name="matchFileName">Nom du fichier</param>
        /// <returns>Liste des fichiers de sauvegarde</returns>
        public virtual BusinessResult<PackageFileInfoCollection> ResearchMatchPackagesFromWeb(BackupLocation location, PackageFilter packageFilter, string matchFileName)
        {
            BusinessResult<PackageFileInfoCollection> result = new BusinessResult<PackageFileInfoCollection>();

            // Same validation order as the server search: null location, then wrong kind, then
            // description type. Each step reads location only after the earlier steps passed.
            if (location == null)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.ResearchError_Location");
            }
            else if (location.LocationKind != BackupLocationKind.Web)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.ResearchError_NoWebLocation");
            }

            if (!result.HasViolations())
            {
                // A web location must carry a web description. The cast yields null for a path
                // description, and that case is reported.
                BackupLocationDescriptionWeb web = location.LocationDescription as BackupLocationDescriptionWeb;
                if (web == null)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.ResearchError_URL");
                }
            }

            result.Value = new PackageFileInfoCollection();
            result.Violations.Add(BusinessErrorKinds.BackupServices.BackupToFindError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.NotImplementedFunction");

            return result;
        }
        #endregion

        #region Delete Backup from Server and Web
        /// <summary>
        /// Détruit une liste de sauvegarde dont on fournit l'arborescence complète.
        /// </summary>
        /// <param name="backups">la liste des sauvegardes</param>
        /// <returns><value>true</value> si succès, <value>false</value> sinon</returns>
        public virtual BusinessResult<bool> DeletePackagesFromServer(Collection<PackageFileInfo> backups)
        {
            // Value starts false and becomes true only through the IsSuccess read after
            // RemoveBackupsFrom.
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;
            // A null or empty list stops here. Because the later stages are gated on the violations,
            // backups[0] is never read from an empty list.
            if (backups == null || backups.Count == 0)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DeleteError_List");
            }

            BackupLocation backupLocation = null;
            if (!result.HasViolations())
            {
                // Only the first package's location is inspected. The kind and description checks
                // below apply to it alone, and the whole list is then handed to the manager.
                backupLocation = backups[0].Location;
                if (backupLocation == null || backupLocation.LocationKind != BackupLocationKind.Server)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DeleteError_NoServerLocation");
                }
            }

            if (!result.HasViolations())
            {
                // backupLocation is non-null here, because the previous step adds a violation for
                // a null location and this gate then skips.
                BackupLocationDescriptionPath locServer = backupLocation.LocationDescription as BackupLocationDescriptionPath;
                if (locServer == null)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DeleteError_Path");
                }
            }

            if (!result.HasViolations())
            {
                WorkSpaceManager manager = new WorkSpaceManager();

                try
                {
                    // The manager receives the result itself and can record problems for
                    // individual packages in it. Value then mirrors IsSuccess, so anything the
                    // manager records there decides the returned boolean.
                    manager.RemoveBackupsFrom(backups, result);
                    result.Value = result.IsSuccess;
                }
                catch (PackageException except)
                {
                    // On a package error Value stays false and the message is reported without
                    // logging; only the quota case below is logged. Other exception types
                    // propagate.
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DefaultBackupError", except.Message);
                }
                catch (QuotaExceededException except)// la taille maximale des datagram envoyés 
                {
                    BackupProcessManager.AddExceptToLog(except);
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DefaultBackupError", except.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// Détruit une liste de sauvegarde dont on fournit l'arborescence complète.
        /// </summary>
        /// <param name="backups">la liste des sauvegardes</param>
        /// <remarks>URL du lieu de la sauvegarde</remarks>
        /// <returns><value>true</value> si succès, <value>false</value> sinon</returns>
        public virtual BusinessResult<bool> DeletePackagesFromWeb(Collection<PackageFileInfo> backups)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;
            if (backups == null || backups.Count == 0)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DeleteError_List");
            }

            BackupLocation backupLocation = null;
            // As in the server variant, only the first package's location is read and checked for
            // Web kind; the null and empty cases were already stopped by the first check.
            if (!result.HasViolations())
            {
                backupLocation = backups[0].Location;
                if (backupLocation == null || backupLocation.LocationKind != BackupLocationKind.Web)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DeleteError_NoWebLocation");
                }
            }

            if (!result.HasViolations())
            {
                // backupLocation is non-null here for the same reason as in the server variant: a
                // null location added a violation and this gate skips.
                BackupLocationDescriptionWeb webServer = backupLocation.LocationDescription as BackupLocationDescriptionWeb;
                if (webServer == null)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DeleteError_URL");
                }
            }

            result.Violations.Add(BusinessErrorKinds.BackupServices.BackupDeleteOldBackupError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.NotImplementedFunction");
            return result;
        }
        #endregion
        #endregion

        #region GetLocations

        /// <summary>
        /// Recherche la liste des lieux de sauvegarde possibles.
        /// </summary>
        /// <returns>Liste des lieux de sauvegarde possible</returns>
        public virtual BusinessResult<Collection<BackupLocation>> GetLocations()
        {
            // The returned list always starts with a client entry. A server entry is appended only
            // when one is found and available, so callers get one or two locations.
            BusinessResult<Collection<BackupLocation>> result = new BusinessResult<Collection<BackupLocation>>();
            result.Value = new Collection<BackupLocation>();

            // ajout de la sauvegarde dans le client 
            result.Value.Add(new BackupLocation(Guid.NewGuid(), BackupLocationKind.Client,
                 new BackupLocationDescriptionPath(Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelLocalLocation", CultureInfo.CurrentUICulture),
                     Environment.MachineName, "C:\\")));

            // The lookup receives result, so any violation it raises lands in the returned result.
            // Finding no server location is not a violation in this method.
            BackupLocation serverBackupLocation = BackupLocationAccessor.FindBackupLocation(BackupLocationKind.Server, result);
            if (serverBackupLocation != null)
            {
                // An unavailable server location is left out without adding a violation, so a
                // caller cannot tell it apart from a missing one by the list alone.
                if (serverBackupLocation.IsAvailable)
                {
                    result.Value.Add(serverBackupLocation);
                }
            }

            return result;
        }

        #region CreateLocationServer
        /// <summary>
        /// Méthode permettant de créer le lieu de sauvegarde
        /// </summary>
        /// <returns> le lieu de sauvegarde</returns>
        public virtual BusinessResult<BackupLocation> CreateLocationServer()
        {
            // A null Value means no server location: it stays null when no backup network path is
            // configured.
            BusinessResult<BackupLocation> result = new BusinessResult<BackupLocation>();
            result.Value = null;

            // backupLocationResult refers to the same object as result, so assigning its Value
            // sets the returned value.
            BusinessResult<BackupLocation> backupLocationResult = result;
            string machineName = Environment.MachineName;
            string networkPath = string.Empty;
            // SetupParameters.Default or its Service section may be absent. In that case
            // networkPath stays empty and no location is built.
            if (SetupParameters.Default != null && SetupParameters.Default.Service != null)
            {
                networkPath = SetupParameters.Default.Service.BackupNetworkPath;
            }
            // A non-empty path yields a Server-kind location with a new Guid, a label read in the
            // current culture, and this machine's name.
            if (!string.IsNullOrEmpty(networkPath))
            {
                backupLocationResult.Value = new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server,
                    new BackupLocationDescriptionPath(Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelServerLocation", CultureInfo.CurrentCulture), machineName, networkPath));
            }

            return result;
        }
        #endregion
        #endregion

        #region Free Space

        #region GetAvailableSpaceFromServer

        /// <summary>
        /// Retourne l'espace disponible sur un serveur
        /// </summary>
        /// <param name="location">Chemin réseau du lieu de sauvegarde</param>
        /// <returns>Espace disponbile.</returns>
        public virtual BusinessResult<long> GetAvailableSpaceFromServer(BackupLocation location)
        {
            BusinessResult<long> result = new BusinessResult<long>();
            // The final Value depends on the path taken. GetFreeSpace's return applies on success,
            // and -1 remains only when GetFreeSpace throws one of the caught exceptions. Failed
            // validation replaces it with 0 in the else branch below.
            result.Value = -1L;

            if (location == null)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.FreeSpaceError_Location");
            }
            else if (location.LocationKind != BackupLocationKind.Server)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.FreeSpaceError_NoServerLocation");
            }

            if (!result.HasViolations())
            {
                // Runs only for a non-null Server location, so the description read is safe. A
                // non-path description is reported as a FreeSpaceError_Path violation.
                BackupLocationDescriptionPath locServer = location.LocationDescription as BackupLocationDescriptionPath;
                if (locServer == null)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.FreeSpaceError_Path");
                }
            }
            // récupéation d'espace 
            if (!result.HasViolations())
            {
                try
                {
                    // GetFreeSpace is static and also receives result, so it can add violations
                    // while still returning a value.
                    result.Value = WorkSpaceManager.GetFreeSpace(location, result);
                }
                catch (PackageException except)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DefaultBackupError", except.Message);
                }
                // la taille maximale des datagram envoyés 
                catch (QuotaExceededException except)
                {
                    BackupProcessManager.AddExceptToLog(except);
                    result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.DefaultBackupError", except.Message);
                }
            }
            else
            {   // l'espace n'est pas controlé 
                // Reached only when validation added a violation. Example: a null location returns
                // Value 0 with a FreeSpaceError_Location warning, whereas a quota failure during
                // the lookup returns -1 with a DefaultBackupError warning.
                result.Value = 0;
            }
            return result;
        }

        #endregion

        #region  GetAvailableSpaceFromWeb

        /// <summary>
        /// Retourne l'espace disponible sur un serveur
        /// </summary>
        /// <param name="location">URL du lieu de sauvegarde</param>
        /// <remarks> Espace disponbile sur le serveur par utilisateur (100 Mo par exemple)</remarks>
        /// <returns></returns>
        public virtual BusinessResult<long> GetAvailableSpaceFromWeb(BackupLocation location)
        {
            BusinessResult<long> result = new BusinessResult<long>();
            // Validation follows the same null, kind and description order as the server variant,
            // with Web kind and a web description required.
            result.Value = -1L;

            if (location == null)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.FreeSpaceError_Location");
            }
            else if (location.LocationKind != BackupLocationKind.Web)
            {
                result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.FreeSpaceError_NoWebLocation");
            }
            if (!result.HasViolations())
            {
                // Reached only for a non-null Web location, so the description read cannot fail on
                // a null location.
                BackupLocationDescriptionWeb webServer = location.LocationDescription as BackupLocationDescriptionWeb;
                if (webServer == null)
                {
                    result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.FreeSpaceError_URL");
                }
            }

            result.Violations.Add(BusinessErrorKinds.BackupServices.AvailableSpaceError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.NotImplementedFunction");

            return result;
        }
        #endregion

        #region CheckFreeSpaceForWorking

        /// <summary>
        /// Vérifie que l'espace est suffisant pour le traitement
        /// </summary>
        /// <param name="description">Description de la structure qu'on choisit pour les sources et les fichiers de sauvegarde</param>
        /// <returns>true si l'espace est suffisant sinon false</returns>
        public virtual BusinessResult<bool> ControlFreeSpaceForWorking(ContainerRootDescription description)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = true;

            return result;
        }
        #endregion
        #endregion

        #region Generate and restore Process

        #region CreateGenerateProcess
        /// <summary>
        /// Crée un process de backup MS SQL Server.
        /// </summary>
        /// <param name="idProcess">Identifiant du process.</param>
        /// <returns>Résultat du service.</returns>
        public virtual BusinessResult CreateGenerateProcess(Guid idProcess)
        {
            // The generate process is registered only if the SQL Server backup target looks
            // writable. The database name and server come from the application's default
            // connection context.
            BusinessResult result = new BusinessResult();
            try
            {
                string dataSource = string.Empty;
                string baseName = string.Empty;
                // Only the database name and data source leave this block; the context is disposed
                // before any file check runs.
                using (ConnectBase ctx = ConnectBase.Create())
                {
                    baseName = ctx.CurrentDatabase;
                    if (ctx.CurrentConnection != null)
                    {
                        // SqlConnectionStringBuilder parses the connection string to extract the
                        // server. For example, "Server=sqlhost;Database=Shop" gives DataSource
                        // "sqlhost", because Server is a synonym for Data Source.
                        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ctx.CurrentConnection.ConnectionString);
                        dataSource = builder.DataSource;
                    }
                }

                // The helper is built even for an empty dataSource. If either name is empty, all
                // file checks are skipped and the process is still created.
                SqlHelper helper = new SqlHelper(dataSource);
                if (!string.IsNullOrEmpty(dataSource) && !string.IsNullOrEmpty(baseName))
                {
                    // Example: DatabaseDirectoryBackupPath "D:\Sql\Backup" and baseName "Shop"
                    // give "D:\Sql\Backup\Shop.bak". The restore path checks the same file name.
                    string bckFile = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}.bak", helper.DatabaseDirectoryBackupPath, baseName);

                    // Fallback in three steps: an existing .bak must be writable; otherwise the
                    // backup directory must be writable if it exists; otherwise its parent
                    // directory is checked. Only the first candidate that exists is checked.
                    if (helper.ExistFile(bckFile))
                    {
                        FileAccess? fileAccess = helper.GetFileAccess(bckFile);
                        // A null access compares unequal to ReadWrite, so the first test already
                        // catches it. Only exactly ReadWrite passes, and Read or Write alone adds
                        // a violation.
                        if (fileAccess != FileAccess.ReadWrite || !fileAccess.HasValue)
                        {
                            result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreBakFileAccess");
                        }
                    }
                    else
                    {
                        string bckDir = helper.DatabaseDirectoryBackupPath;

                        if (helper.ExistDirectory(bckDir))
                        {
                            FileAccess? bckDirAccess = helper.GetDirectoryAccess(bckDir);
                            if (bckDirAccess != FileAccess.ReadWrite || !bckDirAccess.HasValue)
                            {
                                result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreBakDirAccess");
                            }
                        }
                        else
                        {
                            // Check directory au cas où la gestion des backups ne se fasse à l'endroit des .mdf
                            DirectoryInfo directory = new DirectoryInfo(bckDir);
                            // DirectoryInfo.FullName resolves a relative path against the
                            // process's current directory. The comparison ignores case, so bckDir
                            // is replaced only when resolution changed the path.
                            if (directory != null && !directory.FullName.Equals(bckDir, StringComparison.InvariantCultureIgnoreCase))
                            {
                                bckDir = directory.FullName;
                            }
                            string parent = Path.GetDirectoryName(bckDir);
                            // Path.GetDirectoryName of "D:\Sql\Backup\" returns "D:\Sql\Backup",
                            // so a trailing separator needs a second call to reach "D:\Sql".
                            // Without the separator, "D:\Sql\Backup" reaches "D:\Sql" in one call.
                            if (bckDir.EndsWith("\\", StringComparison.InvariantCultureIgnoreCase) || bckDir.EndsWith("/", StringComparison.InvariantCultureIgnoreCase))
                            {
                                parent = Path.GetDirectoryName(parent);
                            }
                            // If the parent is missing as well, nothing is checked and no
                            // violation is added.
                            if (helper.ExistDirectory(parent))
                            {
                                FileAccess? parentAccess = helper.GetDirectoryAccess(parent);
                                if (parentAccess != FileAccess.ReadWrite || !parentAccess.HasValue)
                                {
                                    result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreDataDirAccess");
                                }
                            }
                        }
                    }
                }

                // Any access violation above prevents creation. CreateProcess reports its own
                // failures into result.
                if (!result.HasViolations())
                {
                    ProcessStatusAccessor.CreateProcess(idProcess, result);
                }
            }
            catch (SqlException)
            {
                // Only SqlException is caught here and is reported with the process id. Other
                // exception types propagate to the caller.
                result.Violations.Add(BusinessErrorKinds.DatabaseRef.AccessorProcessCreateError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ProcessUncreated", idProcess);
            }
            return result;
        }
        #endregion

        #region CreateRestoreProcess
        /// <summary>
        /// Crée un process de restauration d'un backup MS SQL Server.
        /// </summary>
        /// <param name="idProcess">Identifiant du process.</param>
        /// <param name="contextConnection"><see cref="ContextConnection"/>.</param>
        /// <returns>Résultat du service.</returns>
        public virtual BusinessResult CreateRestoreProcess(Guid idProcess, ContextConnection contextConnection)
        {
            // Checks that the restore target and backup files on the SQL Server look usable, then
            // creates the process record through the accessor and marks it running.
            BusinessResult result = new BusinessResult();
            try
            {
                if (contextConnection != null)
                {
                    string dataSource = string.Empty;
                    string baseName = string.Empty;
                    // ContextConnection.GetConnection builds a connection from the supplied
                    // context. A null connection leaves both names empty, so all file checks are
                    // skipped.
                    using (DbConnection sc = ContextConnection.GetConnection(contextConnection))
                    {
                        if (sc != null)
                        {
                            baseName = sc.Database;

                            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(sc.ConnectionString);
                            dataSource = builder.DataSource;
                        }
                    }

                    SqlHelper helper = new SqlHelper(dataSource);
                    if (!string.IsNullOrEmpty(dataSource) && !string.IsNullOrEmpty(baseName))
                    {
                        // When UseConnectionStringRule is false, the target database must not
                        // exist yet, and any existing .mdf or .ldf under that name must be
                        // writable. When it is true, only the backup file and directory checks
                        // run.
                        if (!contextConnection.UseConnectionStringRule)
                        {
                            // An existing database with the target name adds a violation, which
                            // blocks process creation below.
                            if (helper.ExistBase(baseName))
                            {
                                result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreDataBaseExist");
                            }

                            // Example: DatabaseDirectoryPath "D:\Sql\Data" and baseName "Shop"
                            // give "D:\Sql\Data\Shop.mdf". A missing file passes; only files that
                            // exist are checked for access.
                            string restoreFileMdf = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}.mdf", helper.DatabaseDirectoryPath, baseName);
                            if (helper.ExistFile(restoreFileMdf))
                            {
                                FileAccess? fileAccessBaseData = helper.GetFileAccess(restoreFileMdf);
                                if (fileAccessBaseData != FileAccess.ReadWrite || !fileAccessBaseData.HasValue)
                                {
                                    result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreDataBaseAccess");
                                }
                            }

                            string restoreFileLdf = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}.ldf", helper.DatabaseDirectoryPath, baseName);
                            if (helper.ExistFile(restoreFileLdf))
                            {
                                FileAccess? fileAccessLogData = helper.GetFileAccess(restoreFileLdf);
                                if (fileAccessLogData != FileAccess.ReadWrite || !fileAccessLogData.HasValue)
                                {
                                    result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreLogBaseAccess");
                                }
                            }
                        }

                        // Same three-step backup check as in CreateGenerateProcess: the .bak file,
                        // else the backup directory, else its parent.
                        string bckFile = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}.bak", helper.DatabaseDirectoryBackupPath, baseName);
                        if (helper.ExistFile(bckFile))
                        {
                            FileAccess? fileAccess = helper.GetFileAccess(bckFile);
                            if (fileAccess != FileAccess.ReadWrite || !fileAccess.HasValue)
                            {
                                result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreBakFileAccess");
                            }
                        }
                        else
                        {
                            string bckDir = helper.DatabaseDirectoryBackupPath;
                            if (helper.ExistDirectory(bckDir))
                            {
                                FileAccess? bckDirAccess = helper.GetDirectoryAccess(bckDir);
                                if (bckDirAccess != FileAccess.ReadWrite || !bckDirAccess.HasValue)
                                {
                                    result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreBakDirAccess");
                                }
                            }
                            else
                            {
                                // Check directory au cas où la gestion des backups ne se fasse à l'endroit des .mdf
                                DirectoryInfo directory = new DirectoryInfo(bckDir);
                                if (directory != null && !directory.FullName.Equals(bckDir, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    bckDir = directory.FullName;
                                }
                                string parent = Path.GetDirectoryName(bckDir);
                                if (bckDir.EndsWith("\\", StringComparison.InvariantCultureIgnoreCase) || bckDir.EndsWith("/", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    parent = Path.GetDirectoryName(parent);
                                }
                                if (helper.ExistDirectory(parent))
                                {
                                    FileAccess? parentAccess = helper.GetDirectoryAccess(parent);
                                    if (parentAccess != FileAccess.ReadWrite || !parentAccess.HasValue)
                                    {
                                        result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreDataDirAccess");
                                    }
                                }
                            }

                            // In this branch, where no .bak exists yet, the database data
                            // directory must also be ReadWrite when it exists.
                            string dataDir = helper.DatabaseDirectoryPath;
                            if (helper.ExistDirectory(dataDir))
                            {
                                FileAccess? dataDirAccess = helper.GetDirectoryAccess(dataDir);
                                if (dataDirAccess != FileAccess.ReadWrite || !dataDirAccess.HasValue)
                                {
                                    result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreBaseDirAccess");
                                }
                            }

                            string logDir = helper.DatabaseDirectoryPath;
                            if (!logDir.Equals(dataDir, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (helper.ExistDirectory(logDir))
                                {
                                    FileAccess? logDirAccess = helper.GetDirectoryAccess(logDir);
                                    if (logDirAccess != FileAccess.ReadWrite || !logDirAccess.HasValue)
                                    {
                                        result.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ControlBeforeRestoreLogDirAccess");
                                    }
                                }
                            }
                        }
                    }
                }

                if (!result.HasViolations())
                {
                    // The context is set before creation so the record is written through it. It
                    // stays on the shared cached accessor, so later calls on this instance use it
                    // too.
                    ProcessStatusAccessor.ContextConnection = contextConnection;
                    ProcessStatusAccessor.CreateProcess(idProcess, result);
                }

                ProcessStatus process = null;
                if (!result.HasViolations())
                {
                    // The record is read back only after a clean creation. The update below runs
                    // only when that read succeeded and returned a record.
                    process = ProcessStatusAccessor.GetProcess(idProcess, result);
                }
                if (result.IsSuccess && process != null)
                {
                    // The created record is marked Run with a localized label and details, then
                    // written back through UpdateProcess, which reports into the same result.
                    process.Label = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelRestoreBackup", CultureInfo.CurrentUICulture);
                    process.State = WorkStateProcessus.Run;
                    process.Details = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsControlArgsRestoreBackup", CultureInfo.CurrentUICulture);
                    ProcessStatusAccessor.UpdateProcess(process, result);
                }
            }
            catch (SqlException)
            {
                // A violation is added only when the context has both a DataSource and a BaseName.
                // Otherwise the exception ends here without a violation.
                if (!string.IsNullOrEmpty(contextConnection.DataSource) && !string.IsNullOrEmpty(contextConnection.BaseName))
                {
                    result.Violations.Add(BusinessErrorKinds.DatabaseRef.AccessorProcessCreateError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ProcessUncreated", idProcess);
                }
            }
            catch (SqlHelperException sex)
            {
                // SqlHelper failures are logged first, then reported under the same DataSource and
                // BaseName rule.
                BackupProcessManager.AddExceptToLog(sex);

                if (!string.IsNullOrEmpty(contextConnection.DataSource) && !string.IsNullOrEmpty(contextConnection.BaseName))
                {
                    result.Violations.Add(BusinessErrorKinds.DatabaseRef.AccessorProcessCreateError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ProcessUncreated", idProcess);
                }
            }
            catch (Exception ex)
            {
                // Remaining exception types are logged and handled under the same rule as the two
                // catches above.
                BackupProcessManager.AddExceptToLog(ex);

                if (!string.IsNullOrEmpty(contextConnection.DataSource) && !string.IsNullOrEmpty(contextConnection.BaseName))
                {
                    result.Violations.Add(BusinessErrorKinds.DatabaseRef.AccessorProcessCreateError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ProcessUncreated", idProcess);
                }
            }
            return result;
        }


        #endregion

        #region GetGenerateProcessStatus

        /// <summary>
        /// Obtient le status d'un process de generation.
        /// </summary>
        /// <param name="idProcess">Identifiant du process</param>
        /// <returns> Status du process</returns>
        public virtual BusinessResult<ProcessStatus> GetGenerateProcessStatus(Guid idProcess)
        {
            BusinessResult<ProcessStatus> result = new BusinessResult<ProcessStatus>();
            try
            {
                // GetProcess reports its own problems into result. Any exception is logged and
                // becomes an AccessorProcessLoadError warning, with Value left null.
                result.Value = ProcessStatusAccessor.GetProcess(idProcess, result);
            }
            catch (Exception ex)
            {
                BackupProcessManager.AddExceptToLog(ex);

                result.Violations.Add(BusinessErrorKinds.DatabaseRef.AccessorProcessLoadError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ProcessUnloaded");
            }

            return result;
        }

        #endregion

        #region GetRestoreProcessStatus
        /// <summary>
        /// Obtient le status d'un process de restauration.
        /// </summary>
        /// <param name="idProcess">Identifiant du process</param>
        /// <param name="contextConnection">Package de connexion</param>
        /// <returns> Status du process</returns>
        public virtual BusinessResult<ProcessStatus> GetRestoreProcessStatus(Guid idProcess, ContextConnection contextConnection)
        {
            // Works in two phases. The first answers directly when the target database does not
            // exist yet; the second reads the stored process record and turns a missing or
            // unreadable record into a synthetic status.
            BusinessResult<ProcessStatus> result = new BusinessResult<ProcessStatus>();
            try
            {
                // Only the database name and server are needed here; the connection is disposed
                // when the block ends.
                using (DbConnection connection = ContextConnection.GetConnection(contextConnection))
                {
                    if (connection != null)
                    {
                        SqlHelper helper = new SqlHelper(connection.DataSource);
                        // When the connection resolves and ExistBase reports the database missing,
                        // a NotStarted status with Rate 0.011 and the pending details is returned
                        // at once, without consulting the accessor.
                        if (!helper.ExistBase(connection.Database))
                        {
                            result.Value = new ProcessStatus();
                            result.Value.IdProcess = idProcess;
                            result.Value.State = WorkStateProcessus.NotStarted; // il n'a pas été démarré 
                            result.Value.Rate = 0.011;
                            result.Value.Label = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelRestoreBackup", CultureInfo.CurrentUICulture);
                            result.Value.Details = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsRestoreProcessPending", CultureInfo.CurrentUICulture);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the first phase are only logged; the method goes on to read the
                // process record.
                BackupProcessManager.AddExceptToLog(ex); // Erreure pas bloquante 
            }
            try
            {
                // The context is assigned to the shared accessor, so CancelProcess and later reads
                // on this instance use it as well.
                ProcessStatusAccessor.ContextConnection = contextConnection;
                result.Value = ProcessStatusAccessor.GetProcess(idProcess, result);

                // A successful read that finds no record yields a synthetic Pending status with
                // Rate 0.4 instead of a null Value.
                if (result.IsSuccess && result.Value == null)
                {
                    // La base n'existe pas mais nous avons le nom de la base 
                    // l'état doit donc être en avancement même si à 0 (la base existe deja mais pas l'enregistrement avant mise à jour)
                    result.Value = new ProcessStatus();
                    result.Value.IdProcess = idProcess;
                    result.Value.State = WorkStateProcessus.Pending; // il n'a pas encore le contexte de démarré 
                    result.Value.Rate = 0.4; // la version est mis à jour 
                    result.Value.Label = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelRestoreBackup", CultureInfo.CurrentUICulture);
                    result.Value.Details = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsRestoreMaJBeforeAcces", CultureInfo.CurrentUICulture);
                }
                else if (!result.IsSuccess)
                {
                    // nous somme encore dans l'état (cf traitement du service)
                    result = new BusinessResult<ProcessStatus>();
                    result.Value = new ProcessStatus();
                    result.Value.IdProcess = idProcess;
                    result.Value.State = WorkStateProcessus.NotStarted; // il n'a pas été démarré 
                    result.Value.Rate = 0.011;
                    result.Value.Label = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelRestoreBackup", CultureInfo.CurrentUICulture);
                    result.Value.Details = Lanlavik.FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsRestoreProcessPending", CultureInfo.CurrentUICulture);
                }
            }
            catch (Exception ex)
            {
                // An exception here is logged and reported as an AccessorProcessLoadError warning.
                // Value keeps whatever was assigned before the exception.
                BackupProcessManager.AddExceptToLog(ex);

                result.Violations.Add(BusinessErrorKinds.DatabaseRef.AccessorProcessLoadError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Errors.ProcessUnloaded");
            }
            return result;
        }
        #endregion

        #region CancelProcess
        /// <summary>
        /// Méthode permettant d'annuler un processus.
        /// </summary>
        /// <param name="idProcess"> Identifiant du processus</param>
        /// <returns>true si le processus est annulé sinon false</returns>
        public virtual BusinessResult<bool> CancelProcess(Guid idProcess)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            // Delegates to the accessor, with whatever ContextConnection it currently holds.
            // Nothing is caught here, so exceptions from the accessor reach the caller.
            result.Value = ProcessStatusAccessor.CancelProcess(idProcess, result);
            return result;
        }
        #endregion

        #endregion
    }
}
