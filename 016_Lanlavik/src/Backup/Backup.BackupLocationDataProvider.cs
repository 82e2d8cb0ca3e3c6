namespace Lanlavik.Backup
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.Package;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Classe permettant la communication entre les couches fonctionnelles de l'application et la couche service
    /// </summary>
    public class BackupLocationDataProvider : FullCachedBusinessDataProviderBase<BackupLocationDataProvider, Guid, BackupLocation>
    {
        #region "Self Cache Description"
        #region "Constants"
        /// <summary>
        /// Description du cache
        /// </summary>
        public static CacheDescription<Guid, BackupLocation> LocationCacheDescription = new CacheDescription<Guid, BackupLocation>(ObjectScope.System);
        #endregion

        #region "Virtual methods"
        /// <summary>
        /// Cette méthode permet d'obtenir la description du cache
        /// </summary>
        /// <returns>La description du cache</returns>
        protected override CacheDescription<Guid, BackupLocation> GetCacheDescription()
        {
            return LocationCacheDescription;
        }
        #endregion
        #endregion

        #region "Service instance"
        private IBackupBaseService _serviceInstance;

        /// <summary>
        /// Propriété permettant d'accéder à l'instance du service. Utilisé pour le Mock.
        /// </summary>
        public IBackupBaseService ServiceInstance
        {
            get
            {
                if (this._serviceInstance == null)
                {
                    // Without an injected instance, every read falls back to the shared service
                    // provider; nothing is cached here, so setting the property back to null
                    // restores the shared instance.
                    return ServiceProviderHelper<IBackupBaseService>.Instance;
                }

                return this._serviceInstance;
            }

            internal set { this._serviceInstance = value; }
        }
        #endregion

        #region "query results"
        /// <summary>
        /// Cette méthode est appelée lorsqu'il faut obtenir les localisations pour les sauvegardes
        /// </summary>
        /// <param name="br">Le Business Result à renseigner</param>
        /// <returns>collections de BackupLocation</returns>
        protected override IEnumerable<BackupLocation> LoadEntities(out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult<Collection<BackupLocation>> res = ServiceInstance.GetLocations();
            if (res.IsSuccess == false)
            {
                // Errors are only copied on failure, but res.Value is still returned, so a failed
                // call hands back whatever value the service result carries alongside the
                // violations in br.
                br.Merge(res);
            }

            return res.Value;
        }
        #endregion

        #region "Interfaces events"

        private EventHandler<BackupLocationEventArgs> _useLessLocation;

        /// <summary>
        /// Event permettant de répondre à un problème sur une localisation.
        /// </summary>
        public EventHandler<BackupLocationEventArgs> UseLessLocation { get => this._useLessLocation; set => this._useLessLocation = value; }
        #endregion

        /// <summary>
        /// Cette méthode permet d'obtenir l'espace libre de la localisation passée en paramètres
        /// </summary>
        /// <param name="location">La localisation dont il faut chercher les informations</param>
        /// <param name="br">Le Business Result qui va contenir si nécessaire des informations</param>
        /// <returns>Une information sur la localisation s'il n'y a pas eu d'erreurs. 0 sinon, il faut utiliser le Business Result pour connaître l'erreur</returns>
        public virtual long GetFreeSpace(BackupLocation location, out BusinessResult br)
        {
            BusinessResult<long> freeSpaceInfo = new BusinessResult<long>();
            BackupLocationEventArgs args = null;
            do
            {
                // br is recreated on each pass so a retry reports only the errors of its own
                // attempt, not the ones a handler already reacted to.
                br = new BusinessResult();

                switch (location.LocationKind)
                {
                    case BackupLocationKind.Server:
                        freeSpaceInfo = this.ServiceInstance.GetAvailableSpaceFromServer(location);
                        if (freeSpaceInfo.IsSuccess == false)
                        {
                            br.Merge(freeSpaceInfo);
                        }

                        break;

                    case BackupLocationKind.Web:
                        freeSpaceInfo = this.ServiceInstance.GetAvailableSpaceFromWeb(location);
                        if (freeSpaceInfo.IsSuccess == false)
                        {
                            br.Merge(freeSpaceInfo);
                        }

                        break;

                    default:

                        // Local storage is read directly from the workspace; package and workspace
                        // exceptions become a generic backup error in br, and the returned value
                        // is then left at its default of 0.
                        try
                        {
                            freeSpaceInfo.Value = WorkSpaceManager.GetFreeSpace(location, br);
                        }
                        catch (PackageException pe)
                        {
                            BackupDataProviderBase.AddExceptToLog(pe);
                            br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Data, "Backup.ServerErrors.DefaultBackupError", pe.Message);
                        }
                        catch (WorkSpaceException wse)
                        {
                            BackupDataProviderBase.AddExceptToLog(wse);
                            br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Data, "Backup.ServerErrors.DefaultBackupError", wse.Message);
                        }

                        break;
                }

                args = null;
                // The handler is consulted after every attempt, not only on failure; the event
                // args keep BR only when a removable-drive violation is present, so only those
                // cases can ask for a retry.
                if (this.UseLessLocation != null)
                {
                    // The event args constructor throws ArgumentException when the location
                    // description is not a path description; such locations are not offered to
                    // the handler.
                    try
                    {
                        args = new BackupLocationEventArgs(br, location);
                    }
                    catch (ArgumentException)
                    {
                        args = null;
                    }

                    if (args != null && args.BR != null)
                    {
                        this.UseLessLocation(this, args);
                    }
                    else
                    {
                        args = null;
                    }
                }
            }
            while (args != null && args.ActionBeContinue);

            return freeSpaceInfo.Value;
        }

        internal BackupLocation CreateLocationServer(out BusinessResult br)
        {
            br = new BusinessResult();
            BusinessResult<BackupLocation> res = this.ServiceInstance.CreateLocationServer();
            if (res.IsSuccess == false)
            {
                br.Merge(res);
            }

            return res.Value;
        }
    }
}
