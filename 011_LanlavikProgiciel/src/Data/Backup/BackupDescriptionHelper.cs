/*
 * Finds the existing backup package that a new backup should replace, and builds the base database
 * name for a backup description. DetectOldBackup first checks the generation arguments, recording
 * each problem as an error violation in the business result and returning an empty string. It then
 * looks only in a path-based location of the expected kind and picks the package to replace
 * according to the trigger type. It returns that package's path and also hands it back through the
 * out parameter.
 */
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Classe utilitaire permettant de simplifier l'utilisation de la description d'un package de sauvegarde.
    /// </summary>
    public static class BackupDescriptionHelper
    {
        /// <summary>
        /// Not readonly, but it is exposed only through the getter below, so nothing outside this
        /// class can change the limit of 20.
        /// </summary>
        private static int Maxlengthdataset = 20;
        /// <summary>
        /// Permet de récupérer la longueur max des datasetLabel
        /// </summary>
        public static int MaxLengthDataSetLabel
        {
            get { return Maxlengthdataset; }
        }
        /// <summary>
        /// Upper-case letters, underscore and digits only; lower-case characters are not in the
        /// list.
        /// </summary>
        private static string Authorizedcharsdataset = "ABCDEFGHIJKLMNOPQRSTUVWXYZ_0123456789";
        /// <summary>
        /// Permet de récupérer la liste des caractères autorisés pour les datasetLabel
        /// </summary>
        public static string AuthorizedCharsDataSetLabel
        {
            get { return Authorizedcharsdataset; }
        }
        /// <summary>
        /// Permet de détecter si le package de sauvegarde passé en paramétrage est un ancien avec le même domainid.
        /// </summary>
        /// <param name="args">Argument du package de sauvegarde.</param>
        /// <param name="turnOver">Nombre de packages maximum par domaine dans le dossier.</param>
        /// <param name="br">Business résult.</param>
        /// <param name="deadPackage">Package de sauvegarde en cause à supprimer.</param>
        /// <param name="isServicesCall">Indique si l'appel provient des services.</param>
        /// <returns></returns>
        public static string DetectOldBackup(GenerateArgs args, int turnOver, BusinessResult br, out BackupFileInfo deadPackage, bool isServicesCall)
        {
            // Assigned first so that every early return leaves the out parameter null.
            deadPackage = null;

            // Each of the three checks below records a GenerateArgsIncorrect error and returns an
            // empty path, so callers must inspect the business result to tell bad arguments apart
            // from "nothing to replace".
            if (args == null)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect, BusinessViolationLevel.Error,
                                  ResourceTypes.None, "Backup.ServerErrors.GenerateArgsError", "'args' == null");
                return string.Empty;
            } //if

            var backupDescription = args.ContainerRootDescription as BackupDescription;

            if (backupDescription == null)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect, BusinessViolationLevel.Error,
                                  ResourceTypes.None, "Backup.ServerErrors.GenerateArgsError", "'BackupDescription' == null");
                return string.Empty;
            } //if

            if (args.LocationToStoreBackup == null)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect, BusinessViolationLevel.Error,
                                  ResourceTypes.None, "Backup.ServerErrors.GenerateArgsError", "'BackupLocation' == null");
                return string.Empty;
            } //if

            var deadPackagePath = string.Empty;

            //Si il s'agit d'une demande avec un dossier.
            var type = BackupLocationKind.Folder;

            // Service calls look in WebLocalData locations instead of folders; for any other
            // location kind the whole detection is skipped and an empty path is returned.
            if (isServicesCall)
                type = BackupLocationKind.WebLocalData;

            if (args.LocationToStoreBackup.LocationKind == type)
            {
                // A location whose description is not path-based is skipped silently, with no
                // violation.
                var path = args.LocationToStoreBackup.LocationDescription as BackupLocationDescriptionPath;

                if (path != null)
                {
                    switch (backupDescription.TriggerType)
                    {
                        // End-of-domain backups rotate. The turn-over manager, limited to turnOver
                        // packages, picks which package in the location must give way.
                        case BackupTriggerType.EndDomain:
                            // The filter is built from the whole description, so it matches on
                            // application radical, application version, client identity, domain
                            // id, base label and SQL Server version.
                            var turnOverManager = new TurnOverManager(turnOver)
                                {
                                    PackageFilter = new BackupFilter()
                                        {
                                            DomainFilter =
                                                new DomainFilter(args.ContainerRootDescription as BackupDescription)
                                        }
                                };

                            PackageFileInfo deadPackageInfo = null;
                            try
                            {
                                // A PackageException is recorded with the folder path, and
                                // deadPackageInfo stays null, so the branch ends at the null check
                                // below.
                                deadPackageInfo = turnOverManager.GetBackupToUpdate(args.LocationToStoreBackup);
                            }
                            catch (Lanlavik.Data.Package.PackageException)
                            {
                                br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                                                  BusinessViolationLevel.Error, ResourceTypes.None,
                                                  "Backup.ServerErrors.TurnOverError", path.Path);
                            }
                            // Null here means the location is still under the turn-over limit, or
                            // the lookup failed; either way nothing is replaced.
                            if (deadPackageInfo == null)
                                break;

                            deadPackagePath = deadPackageInfo.FileName;

                            // If the chosen package's file is missing on disk, an error is
                            // recorded. Its path is still returned, but deadPackage stays null.
                            if (string.IsNullOrEmpty(deadPackagePath) || !System.IO.File.Exists(deadPackagePath))
                            {
                                br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                                                  BusinessViolationLevel.Error, ResourceTypes.None,
                                                  "Backup.ServerErrors.TurnOverError", deadPackagePath);
                                break;
                            } //if

                            deadPackage = new BackupFileInfo(deadPackageInfo.ContainerRootDescription,
                                                               deadPackageInfo.Location)
                            {
                                FileName = deadPackageInfo.FileName
                            };
                            break;
                        // User and command-line backups share one branch and only look for a
                        // package when the caller asked to replace the old backup.
                        case BackupTriggerType.User:
                        case BackupTriggerType.CommandLine:
                            if (args.ReplaceOldBackup)
                            {
                                PackageFileInfoCollection resultat = null;
                                var manager = new WorkSpaceManager();

                                try
                                {
                                    var description = args.ContainerRootDescription as BackupDescription;
                                    var domainFilter = new DomainFilter(description);

                                    // The five-argument DomainFilter constructor passes null as
                                    // the maximum SQL Server version. This search therefore
                                    // matches any SQL Server version, unlike the end-of-domain
                                    // filter.
                                    resultat = manager.ResearchBackupsFrom(args.LocationToStoreBackup,
                                        new BackupFilter
                                        {
                                            DomainFilter =
                                                new DomainFilter(domainFilter.RadicalApplication,
                                                    domainFilter.VersionApplication, domainFilter.ClientIdentity,
                                                    domainFilter.IdDomain, domainFilter.DatasetLabel)
                                        });
                                }
                                catch (Lanlavik.Data.Package.PackageException)
                                {
                                    // Same handling as the turn-over case, but with the
                                    // UserTurnOverError key; resultat stays null and nothing is
                                    // chosen.
                                    br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                                                      BusinessViolationLevel.Error, ResourceTypes.None,
                                                      "Backup.ServerErrors.UserTurnOverError", path.Path);
                                }
                                if (resultat != null)
                                {
                                    PackageFileInfo oldestPackageInfo = null;

                                    // Only unfiltered packages are considered. With exactly one,
                                    // it is taken directly; with none, nothing is replaced.
                                    if (resultat.NotFilteredPackagesCount == 1)
                                    {
                                        oldestPackageInfo = resultat.NotFilteredPackages.First();
                                    }
                                    else if (resultat.NotFilteredPackagesCount > 1)
                                    {
                                        // Ascending order on GeneratedDate puts the earliest
                                        // package first. For example, with dates 1 March, 5 March
                                        // and 9 March, the 1 March package is chosen. OrderBy is
                                        // stable, so packages with equal dates keep their search
                                        // order.
                                        oldestPackageInfo =
                                            resultat.NotFilteredPackages.OrderBy(
                                                descriptionBackup =>
                                                descriptionBackup.ContainerRootDescription.GeneratedDate).ElementAt(0);
                                    }

                                    if (oldestPackageInfo != null)
                                    {
                                        deadPackagePath = oldestPackageInfo.FileName;
                                        // The file must still exist. Otherwise an error is
                                        // recorded and the path is returned with deadPackage left
                                        // null.
                                        if (string.IsNullOrEmpty(deadPackagePath) || !System.IO.File.Exists(deadPackagePath))
                                        {
                                            br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                                                              BusinessViolationLevel.Error, ResourceTypes.None,
                                                              "Backup.ServerErrors.UserTurnOverError", deadPackagePath);
                                        }
                                        else
                                        {
                                            // Builds a new BackupFileInfo from the found package's
                                            // description, location and file name.
                                            deadPackage = new BackupFileInfo(oldestPackageInfo.ContainerRootDescription,
                                                                               oldestPackageInfo.Location)
                                                {
                                                    FileName = oldestPackageInfo.FileName
                                                };
                                        }
                                    } //if
                                } //if
                            } //if
                            break;
                    } //switch
                } //if
            } //if

            // Empty when the location kind or description did not match, when no package was
            // found, or when a lookup failed.
            return deadPackagePath;
        } //DetectOldBackup

        /// <summary>
        /// Récupere un nom formaté de base en fonction d'une description de package de sauvegarde donnée.
        /// </summary>
        /// <param name="backupDescription">Description d'un package de sauvegarde.</param>
        /// <returns>Un nom formaté de base.</returns>
        public static string GetFormatedBaseName(this BackupDescription backupDescription)
        {
            // Uses an empty dataset label, so the generated name depends only on the radical and
            // the domain id.
            return GetFormatedBaseName(backupDescription, string.Empty);
        } //GetFormatedBaseName

        /// <summary>
        /// Récupere un nom formaté de base en fonction d'une description de package de sauvegarde donnée.
        /// </summary>
        /// <param name="backupDescription">Description d'un package de sauvegarde.</param>
        /// <param name="dataSetLabel">datasetLabel associé à l'id de domaine</param>
        /// <returns>Un nom formaté de base.</returns>
        public static string GetFormatedBaseName(this BackupDescription backupDescription, string dataSetLabel)
        {
            // All four conditions are needed: a non-null description, a radical other than None, a
            // base version, and a strictly positive domain id. For example, IdDomain 0 or a null
            // BaseVersion yields an empty string.
            if (backupDescription != null && backupDescription.RadicalApplication != RadicalApplication.None &&
                backupDescription.BaseVersion != null && backupDescription.IdDomain > 0)
            {
                // The radical is passed as its enum name, together with the domain id and the
                // optional dataset label.
                return
                    DomainSqlHelper.GenerateDatabaseName(false, backupDescription.RadicalApplication.ToString(),
                                                         backupDescription.IdDomain, dataSetLabel, string.Empty);
            } //if

            // An empty string signals an incomplete description; no exception is thrown.
            return string.Empty;
        } //GetFormatedBaseName
    } //BackupDescriptionHelper
}
