/*
 * Finds and deletes backup packages for a backup location, routing each call by location kind:
 * server and web locations go through the backup service, and every other kind goes to a local
 * WorkSpaceManager. A static constructor installs a query cache whose equality test compares
 * queries by content, so two query objects describing the same location can share cached results.
 * LoadEntities turns a BackupLocationQuery into a result and picks a full search or a file-name
 * match search from MatchFileName. RemoveBackups deletes a batch using the location of its first
 * entry. Failures come back as BusinessResult violations rather than exceptions, and PackageFilter
 * is shared state passed to every search.
 */
namespace Lanlavik.Backup
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.Package;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Classe permettant la communication entre les couches fonctionnelles de l'application et la couche service
    /// </summary>
    public class PackageFileInfoDataProvider : QueryBusinessDataProviderBase<PackageFileInfoDataProvider, System.Guid, PackageFileInfo, BackupLocationQuery>
    {
        /// <summary>
        /// Set only through the internal setter; while it stays null, each read of ServiceInstance
        /// returns the shared ServiceProviderHelper instance instead.
        /// </summary>
        private IBackupBaseService _serviceInstance;

        #region "cache methods"
        /// <summary>
        /// Runs once before the type is first used, so the cache description and its equality
        /// handler exist before any query reaches the cache.
        /// </summary>
        static PackageFileInfoDataProvider()
        {
            Description.QueryCacheDescription = new QueryCacheDescription<Guid, PackageFileInfo, BackupLocationQuery>(ObjectScope.System);
            Description.QueryCacheDescription.AreEqualsEvent += AreQueriesEqual;
        }

        /// <summary>
        /// Returns true for the same reference, or when both queries share the match name, location
        /// kind, recursive flag, availability and kind-specific description fields. A null on
        /// either side gives false, even when both are null.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static bool AreQueriesEqual(BackupLocationQuery locationOne, BackupLocationQuery locationTwo)
        {
            if (locationOne != null && locationTwo != null)
            {
                if (object.ReferenceEquals(locationOne, locationTwo) == false)
                {
                    // Names match ignoring case under the invariant culture, or are both null; for
                    // example "Save.zip" and "SAVE.ZIP" match, but null and "" do not. Both
                    // locations must also be non-null.
                    if ((locationOne.MatchFileName != null && locationTwo.MatchFileName != null && locationOne.MatchFileName.Equals(locationTwo.MatchFileName, StringComparison.InvariantCultureIgnoreCase) || locationOne.MatchFileName == null && locationTwo.MatchFileName == null) &&
                       (locationOne.Location != null && locationTwo.Location != null && locationOne.Location.LocationKind == locationTwo.Location.LocationKind &&
                       locationOne.RecursiveSearch == locationTwo.RecursiveSearch && locationOne.Location.IsAvailable == locationTwo.Location.IsAvailable))
                    {
                        // Local and server locations compare path descriptions and web locations
                        // compare web descriptions; any other kind breaks out and ends at false.
                        switch (locationOne.Location.LocationKind)
                        {
                            case BackupLocationKind.Local:
                            case BackupLocationKind.Server:
                                BackupLocationDescriptionPath pathLocOne = locationOne.Location.LocationDescription as BackupLocationDescriptionPath;
                                BackupLocationDescriptionPath pathLocTwo = locationTwo.Location.LocationDescription as BackupLocationDescriptionPath;
                                // If either description is not a path description, the queries are
                                // treated as different.
                                if (pathLocOne != null && pathLocTwo != null && pathLocOne.Label == pathLocTwo.Label &&
                                   pathLocOne.ComputerName == pathLocTwo.ComputerName && pathLocOne.Path == pathLocTwo.Path)
                                {
                                    return true;
                                }

                                break;

                            case BackupLocationKind.Web:
                                BackupLocationDescriptionWeb webLocOne = locationOne.Location.LocationDescription as BackupLocationDescriptionWeb;
                                BackupLocationDescriptionWeb webLocTwo = locationTwo.Location.LocationDescription as BackupLocationDescriptionWeb;
                                // All four web fields must match; a web location whose description
                                // is not a web description never equals anything.
                                if (webLocOne != null && webLocTwo != null && webLocOne.ClientIdentity == webLocTwo.ClientIdentity && webLocOne.Label == webLocTwo.Label && webLocOne.LinkWebService == webLocTwo.LinkWebService && webLocOne.WebLocationType == webLocTwo.WebLocationType)
                                {
                                    return true;
                                }

                                break;
                        }
                    }
                }
                else
                {
                    // Same reference, so the queries are trivially equal without comparing fields.
                    return true;
                }
            }

            // Reached on a null query, a failed criteria check or a kind-specific mismatch.
            return false;
        }
        #endregion

        /// <summary>
        /// Filter De Package
        /// </summary>
        public PackageFilter PackageFilter { get; set; }

        /// <summary>
        /// Propriété permettant d'accéder à l'instance du service. Utilisé pour le Mock.
        /// </summary>
        public IBackupBaseService ServiceInstance
        {
            get
            {
                if (this._serviceInstance == null)
                {
                    return ServiceProviderHelper<IBackupBaseService>.Instance;
                }

                return this._serviceInstance;
            }

            internal set
            {
                this._serviceInstance = value;
            }
        }

        #region "query results"
        /// <summary>
        /// Cette méthode est appelée lorsqu'il faut obtenir les résultats de la requête
        /// </summary>
        /// <param name="query">Les informations contenant les critères de la recherche</param>
        /// <returns>un BR contenant une collection de PackageFileInfo : null si la localisation passée en filtre est incorrecte</returns>
        protected override BusinessResult<IEnumerable<PackageFileInfo>> LoadEntities(BackupLocationQuery query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            BusinessResult<IEnumerable<PackageFileInfo>> res = new BusinessResult<IEnumerable<PackageFileInfo>>();

            // Starts empty so the local branch only needs to set Value; if a local search throws,
            // Value stays at its default and that is what the caller receives.
            BusinessResult<PackageFileInfoCollection> packagedFiles = new BusinessResult<PackageFileInfoCollection>();
            switch (query.Location.LocationKind)
            {
                case BackupLocationKind.Server:
                    // A null or empty MatchFileName means a full search. RecursiveSearch is not
                    // passed to the server and web calls; only the local branch uses it.
                    if (string.IsNullOrEmpty(query.MatchFileName))
                    {
                        packagedFiles = this.ServiceInstance.ResearchPackagesFromServer(query.Location, this.PackageFilter);
                    }
                    else
                    {
                        packagedFiles = this.ServiceInstance.ResearchMatchPackagesFromServer(query.Location, this.PackageFilter, query.MatchFileName);
                    }

                    // The service result is merged only on failure, but its Value is still copied
                    // at the end whatever the outcome.
                    if (packagedFiles.IsSuccess == false)
                    {
                        res.Merge(packagedFiles);
                    }

                    break;

                case BackupLocationKind.Web:
                    if (string.IsNullOrEmpty(query.MatchFileName))
                    {
                        packagedFiles = this.ServiceInstance.ResearchPackagesFromWeb(query.Location, this.PackageFilter);
                    }
                    else
                    {
                        packagedFiles = this.ServiceInstance.ResearchMatchPackagesFromWeb(query.Location, this.PackageFilter, query.MatchFileName);
                    }

                    if (packagedFiles.IsSuccess == false)
                    {
                        res.Merge(packagedFiles);
                    }

                    break;

                // Local and any unlisted kinds use the workspace manager. The three caught
                // exception types become violations; any other exception propagates to the caller.
                default:
                    WorkSpaceManager workSpaceMng = new WorkSpaceManager();
                    try
                    {
                        if (string.IsNullOrEmpty(query.MatchFileName))
                        {
                            packagedFiles.Value = workSpaceMng.ResearchBackupsFrom(query.Location, this.PackageFilter, query.RecursiveSearch);
                        }
                        else
                        {
                            packagedFiles.Value = workSpaceMng.ResearchMatchBackupsFrom(query.Location, this.PackageFilter, query.MatchFileName, query.RecursiveSearch);
                        }
                    }
                    catch (PackageException pe)
                    {
                        // Only this case is logged; its message is added to the generic backup
                        // error.
                        BackupDataProviderBase.AddExceptToLog(pe);
                        res.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Data, "Backup.ServerErrors.DefaultBackupError", pe.Message);
                    }
                    catch (System.IO.DirectoryNotFoundException)
                    {
                        // A missing directory is reported under its own error kind, with no
                        // exception details kept.
                        res.Violations.Add(BusinessErrorKinds.BackupServices.WorkSpaceNoSuchDirectoryError, BusinessViolationLevel.Error, ResourceTypes.Data, "Errors.NoSuchDirectoryError");
                    }
                    catch (WorkSpaceNoSupportException wse)
                    {
                        // This error kind is the one BackupLocationEventArgs maps to the NoSupport
                        // drive state.
                        res.Violations.Add(BusinessErrorKinds.BackupServices.WorkingOnDriveNoSupportError, BusinessViolationLevel.Error, wse.Message);
                    }

                    break;
            }

            // Copied even when violations were added, so callers must check the violations and not
            // rely on Value alone.
            res.Value = packagedFiles.Value;
            return res;
        }
        #endregion

        /// <summary>
        /// Cette méthode permet de supprimer des sauvegardes d'une localisation
        /// </summary>
        /// <param name="backups">Les informations sur les sauvegardes à supprimer</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        public virtual void RemoveBackups(IEnumerable<PackageFileInfo> backups, out BusinessResult br)
        {
            br = new BusinessResult();

            Collection<PackageFileInfo> backupCol = null;
            BackupLocation location = null;

            if (backups != null)
            {
                // Materialises the sequence once so the same list is counted, indexed and passed
                // to whichever deletion path is chosen.
                backupCol = new Collection<PackageFileInfo>(new List<PackageFileInfo>(backups));
            }

            if (backupCol != null && backupCol.Count > 0)
            {
                // The first entry's location decides the route for the whole batch; the locations
                // of the other entries are not checked. For example, a batch of three whose first
                // entry is on the server goes entirely to DeletePackagesFromServer.
                location = backupCol[0].Location;
            }

            if (location != null)
            {
                switch (location.LocationKind)
                {
                    case BackupLocationKind.Server:
                        // The boolean value is ignored; only IsSuccess decides whether the
                        // service's violations are merged.
                        BusinessResult<bool> resServer = this.ServiceInstance.DeletePackagesFromServer(backupCol);
                        if (resServer.IsSuccess == false)
                        {
                            br.Merge(resServer);
                        }

                        break;
                    case BackupLocationKind.Web:
                        BusinessResult<bool> resWeb = this.ServiceInstance.DeletePackagesFromWeb(backupCol);
                        if (resWeb.IsSuccess == false)
                        {
                            br.Merge(resWeb);
                        }

                        break;
                    default:
                        // A new manager is created per call, with no state kept between removals.
                        WorkSpaceManager workSpaceMng = new WorkSpaceManager();
                        try
                        {
                            // The manager receives br directly and can add its own violations; a
                            // PackageException is logged and reported as a remove error.
                            workSpaceMng.RemoveBackupsFrom(backupCol, br);
                        }
                        catch (PackageException pe)
                        {
                            BackupDataProviderBase.AddExceptToLog(pe);
                            br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Data, "Backup.ServerErrors.RemoveError", pe.Message);
                        }

                        break;
                }
            }
            else if (backups != null && backups.Count() > 0)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Data, "Backup.ServerErrors.RemoveError","The location is void.");
            }
        }
    }
}
