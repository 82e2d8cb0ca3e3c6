/*
 * Adds caller-context rules on top of a base backup service: with a current ServiceContext,
 * filters, locations and settings are built from the caller's client and domain, and without one
 * the calls fall back to the base behaviour. Package and backup searches first complete their
 * filter through CompletPackageFilter and only then delegate to the base search. Deletes go to the
 * base class first, and after a successful delete each package's history line is marked through
 * UpdateHistory. Settings are loaded, created and saved through BackupSettingsAccessor, and
 * GetSettings creates settings on demand. The static UpdateHistory writes the history entry before
 * it pushes the final state into the process status record held by the ProcessStatusAccessor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Configuration;
using Lanlavik.Backup;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Data.Process;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Results travel in BusinessResult objects whose violations decide IsSuccess. SQL and path
    /// lookup failures are logged through BackupProcessManager and then thrown as BackupException,
    /// so callers must handle both reported violations and exceptions.
    /// </summary>
    public class BackupService : BackupBaseService, IBackupService
    {
        #region Protected Methods

        /// <summary>
        /// Overridable methode to create a ProcessStatusAccessor
        /// </summary>
        /// <returns>Un objet ProcessStatusAccessor</returns>
        protected override ProcessStatusAccessor CreateProcessStatusAccessor()
        {
            // Each call builds a new accessor bound to the "IP.BackupHistory" name, so any caller
            // that needs one shared instance has to keep the returned object.
            return new ProcessStatusAccessor("IP.BackupHistory");
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Search to find the packages present into a location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="packageFilter">Filter of search</param>
        /// <returns>The collection of packages</returns>
        public override BusinessResult<PackageFileInfoCollection> ResearchPackagesFromServer(BackupLocation location, PackageFilter packageFilter)
        {
            // An empty match name asks for every package the completed filter allows, not one
            // specific file.
            return ResearchMatchPackagesFromServer(location, packageFilter, string.Empty);
        }

        /// <summary>
        /// Search to find the packages present into a location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="packageFilter">Filter of search</param>
        /// <param name="matchFileName">Specific name of package to research</param>
        /// <returns>The collection of packages</returns>
        public override BusinessResult<PackageFileInfoCollection> ResearchMatchPackagesFromServer(BackupLocation location, PackageFilter packageFilter, string matchFileName)
        {
            // A filter that is not a BackupFilter, or that has no DomainFilter, is rebuilt from
            // the service context before the base search sees it.
            BusinessResult<BackupFilter> _filter = CompletPackageFilter(packageFilter);

            // The base search only runs with a completed filter. It gets the filter's Value, not
            // the PackageFilter that was passed in.
            if (_filter.IsSuccess)
                return base.ResearchMatchPackagesFromServer(location, _filter.Value, matchFileName);
            else
            {
                // On failure the caller still gets an empty collection rather than null, and the
                // filter's violations explain why it is empty.
                BusinessResult<PackageFileInfoCollection> result = new BusinessResult<PackageFileInfoCollection>();
                result.Value = new PackageFileInfoCollection();
                result.Merge(_filter);
                return result;
            }
        }

        /// <summary>
        /// Search to find the packages present into a location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="packageFilter">Filter of search</param>
        /// <returns>The collection of packages</returns>
        public override BusinessResult<PackageFileInfoCollection> ResearchPackagesFromWeb(BackupLocation location, PackageFilter packageFilter)
        {
            // Same flow as the server search, with an empty match name meaning no specific file.
            return ResearchMatchPackagesFromWeb(location, packageFilter, string.Empty);
        }

        /// <summary>
        /// Search to find the packages present into a location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="packageFilter">Filter of search</param>
        /// <param name="matchFileName">Specific name of package to research</param>
        /// <returns>The collection of packages</returns>
        public override BusinessResult<PackageFileInfoCollection> ResearchMatchPackagesFromWeb(BackupLocation location, PackageFilter packageFilter, string matchFileName)
        {
            // The web search needs the same completed filter as the server search, with domain
            // exclusions filled in when no single domain is targeted.
            BusinessResult<BackupFilter> filter = this.CompletPackageFilter(packageFilter);

            // Only a successful completion reaches the base web search.
            if (filter.IsSuccess)
                return base.ResearchMatchPackagesFromWeb(location, filter.Value, matchFileName);
            else
            {
                // Returns an empty, non-null collection that carries the completion violations.
                BusinessResult<PackageFileInfoCollection> result = new BusinessResult<PackageFileInfoCollection>();
                result.Value = new PackageFileInfoCollection();
                result.Merge(filter);
                return result;
            }
        }

        /// <summary>
        /// With the ServiceContext, we fill the PackageFilter
        /// </summary>
        /// <param name="packageFilter">Filter to compleate</param>
        /// <returns>The packageFilter filled</returns>
        public BusinessResult<BackupFilter> CompletPackageFilter(PackageFilter packageFilter)
        {
            // Value starts as the input cast to BackupFilter. A plain PackageFilter, or null,
            // becomes null here and is rebuilt below.
            BusinessResult<BackupFilter> result = new BusinessResult<BackupFilter>();

            ServiceContext context = ServiceContext.Current;

            result.Value = packageFilter as BackupFilter;

            // Without a service context nothing can be derived, so a filter that lacks a
            // DomainFilter is rejected at once with a context violation.
            if (context == null)
            {
                if (result.Value == null || result.Value.DomainFilter == null)
                {
                    result.Violations.Add(
                        BusinessErrorKinds.BackupServices.DataBackupLocationError,
                        BusinessViolationLevel.Error,
                        ResourceTypes.Code,
                        "Backup.ServerErrors.ResearchError_Context"
                    );

                    return result;
                }
            }

            // When this condition holds, the context must be non-null, because the no-context case
            // with a missing filter has already returned. The rebuild creates a brand new
            // BackupFilter, so nothing else from the input filter is kept.
            if (result.Value == null || result.Value.DomainFilter == null)
                result.Value = new BackupFilter()
                {
                    DomainFilter = new DomainFilter(
                        context.RadicalApplication.GetValueOfEnum<RadicalApplication>(),
                        null,
                        context.ClientId,
                        context.DomainId,
                        context.DataSetLabel
                    )
                };

            // An IdDomain of zero or below means no single domain is targeted. ExcludeDomains is
            // then rebuilt from every domain of the configured application, for example IdDomain 0
            // with domains 3 and 7 found gives ExcludeDomains {3, 7}.
            if (result.Value.DomainFilter.IdDomain <= 0)
            {
                // Clearing first keeps repeated calls on the same filter object from adding
                // duplicate domain ids.
                result.Value.ExcludeDomains.Clear();
                // Recuperation des domaines duquel il ne faut pas faire les backup

                IEnumerable<DomainLocation> otherDomains = null;
                try
                {
                    // Domains are read from every configured data source for the configured
                    // application name, not for the application in the context.
                    otherDomains = Lanlavik.Progiciel.Data.Domain.DomainSqlHelper.GetApplicationDomains(Lanlavik.Data.SqlClient.SqlHelper.GetDataSources(), ConfigDeployment.ApplicationInformations.ApplicationName);
                }
                catch (SqlException ex)
                {
                    // A SQL failure here is not turned into a violation. It is logged and then
                    // thrown wrapped, so callers of the search methods receive an exception.
                    BackupException backupexception = new BackupException("The Contexte was failed.", ex);
                    BackupProcessManager.AddExceptToLog(backupexception);
                    throw backupexception;
                }

                if (otherDomains != null)
                {
                    // The foreach casts each element to DomainDescription and keeps only its Id.
                    foreach (DomainDescription other in otherDomains)
                        result.Value.ExcludeDomains.Add(other.Id);
                }
            }

            // On success the result carries no violations, and Value is the filter that the
            // searches will use.
            return result;
        }

        /// <summary>
        /// Delete the packages on the server
        /// </summary>
        /// <param name="backups">PackageFileInfo to delete</param>
        /// <returns>If the research success</returns>
        public override BusinessResult<bool> DeletePackagesFromServer(Collection<PackageFileInfo> backups)
        {
            // Value keeps the base delete's outcome and is then ANDed with each history update.
            // So it ends false when the delete or one history line fails, while the violations
            // are merged into the result.
            BusinessResult<bool> result = base.DeletePackagesFromServer(backups);
            // A base result with violations is forced to false even if its own Value said true.
            result.Value = result.IsSuccess && result.Value;

            // History lines are touched only after the base delete succeeded, so a failed delete
            // leaves the history unchanged.
            if (result.Value)
            {
                BusinessResult historyResult;
                foreach (PackageFileInfo backup in backups)
                {
                    // Entries that are not BackupFileInfo, such as those built by
                    // DeleteBackupsFromServer, are wrapped in a new BackupFileInfo from their
                    // description, location and file name so that the history can be matched.
                    historyResult = UpdateHistory(backup as BackupFileInfo ?? new BackupFileInfo(backup.ContainerRootDescription, backup.Location, backup.FileName), new BackupStatusInfo(true));
                    result.Merge(historyResult);
                    // The cast holds because UpdateHistory returns a BusinessResult<bool>. With
                    // three backups where the second history update fails, Value becomes false but
                    // the loop still updates the third.
                    result.Value = (result.Value && ((BusinessResult<bool>)historyResult).Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Delete the packages on the web
        /// </summary>
        /// <param name="backups">PackageFileInfo to delete</param>
        /// <returns>If the research success</returns>
        public override BusinessResult<bool> DeletePackagesFromWeb(Collection<PackageFileInfo> backups)
        {
            // Same rule as the server delete: true unless the delete or any history update fails.
            // The history is only touched after a successful base delete.
            BusinessResult<bool> result = base.DeletePackagesFromWeb(backups);
            // Violations from the base web delete force the outcome to false before any history
            // work starts.
            result.Value = result.IsSuccess && result.Value;

            if (result.Value)
            {
                BusinessResult historyResult;
                foreach (PackageFileInfo backup in backups)
                {
                    // Plain PackageFileInfo entries are wrapped as BackupFileInfo from their
                    // description, location and file name before the history update.
                    historyResult = UpdateHistory(backup as BackupFileInfo ?? new BackupFileInfo(backup.ContainerRootDescription, backup.Location, backup.FileName), new BackupStatusInfo(true));
                    result.Merge(historyResult);
                    // Once any history update fails, Value stays false for the rest of the loop,
                    // while every remaining backup is still processed.
                    result.Value = (result.Value && ((BusinessResult<bool>)historyResult).Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Get the various locations for backup
        /// </summary>
        /// <returns>The locations:Server, Web, Local</returns>
        public override BusinessResult<Collection<BackupLocation>> GetLocations()
        {
            // The collection is created up front so that the context branch only appends to it.
            // The no-context branch replaces the whole result with the base result.
            BusinessResult<Collection<BackupLocation>> result = new BusinessResult<Collection<BackupLocation>>();
            result.Value = new Collection<BackupLocation>();

            //Progiciel version
            ServiceContext context = ServiceContext.Current;

            // With a context the list is built in this order: Local, then Server when the domain
            // settings have one, then Web online, then Web extranet.
            if (context != null)
            { 
                // The local location always points at the C:\ root of this machine, and its label
                // is resolved in the current UI culture.
                result.Value.Add(
                    new BackupLocation(
                        Guid.NewGuid(),
                        BackupLocationKind.Local,
                        new BackupLocationDescriptionPath(
                            FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelLocalLocation", CultureInfo.CurrentUICulture),
                            Environment.MachineName,
                            @"C:\"
                        )
                    )
                );

                // Location settings des restore uniquement
                if (context.DomainId > 0)
                {
                    // GetSettings may create and save default settings when the domain has none,
                    // so listing locations can write settings as a side effect.
                    BusinessResult<BackupSettings> settingsLoc = GetSettings(new DomainFilter(context.RadicalApplication.GetValueOfEnum<RadicalApplication>(), null, context.ClientId, context.DomainId, context.DataSetLabel));

                    if (settingsLoc.IsSuccess && settingsLoc.Value != null)
                    {
                        // Only the Server entry of the settings is offered here. Local and End
                        // entries are not added to the list.
                        if(settingsLoc.Value.Locations.ContainsKey(BackupSettingsLocationType.Server))
                            result.Value.Add(settingsLoc.Value.Locations[BackupSettingsLocationType.Server]); 
                    }

                }
               
                // Every location gets a fresh Guid on each call, so callers cannot match locations
                // by Id across two GetLocations calls.
                BackupLocation locationWeb = new BackupLocation(
                    Guid.NewGuid(),
                    BackupLocationKind.Web,
                    new BackupLocationDescriptionWeb(
                        FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelWebLocationOnLine", CultureInfo.CurrentUICulture),
                        string.Empty,
                        context.ClientId,
                        WebLocationType.OnLineWeb
                    )
                );

                if (locationWeb != null)
                    result.Value.Add(locationWeb);

                // The extranet location uses the same client id as the online one and differs only
                // in its WebLocationType and its label.
                BackupLocation locationWebExt = new BackupLocation(
                    Guid.NewGuid(),
                    BackupLocationKind.Web,
                    new BackupLocationDescriptionWeb(
                        FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelWebLocationExtranet", CultureInfo.CurrentUICulture),
                        string.Empty,
                        context.ClientId,
                        WebLocationType.Extranet
                    )
                );

                if (locationWebExt != null)
                    result.Value.Add(locationWebExt);   
            }

            else // Master version
                result = base.GetLocations();

            return result;
        }

        /// <summary>
        /// Create the server location if exist
        /// </summary>
        /// <returns>The location</returns>
        public override BusinessResult<BackupLocation> CreateLocationServer()
        {
            // Value stays null when no server location can be offered: either the setup parameters
            // or their Service section are absent, or BackupNetworkPath is empty.
            BusinessResult<BackupLocation> result = new BusinessResult<BackupLocation>() { Value = null };

            ServiceContext context = ServiceContext.Current;

            if (context != null)
            {
                // The server location is described with the name of the machine that runs this
                // service.
                string machineName = Environment.MachineName;
                string backupPath = string.Empty;

                // Both SetupParameters.Default and its Service section must exist before the
                // network path can be read.
                if (SetupParameters.Default != null && SetupParameters.Default.Service != null)
                    backupPath = SetupParameters.Default.Service.BackupNetworkPath;
                
                if (!string.IsNullOrEmpty(backupPath))
                {
                    // Unlike GetLocations, the label here is resolved in the context's language
                    // rather than the current UI culture.
                    result.Value = new BackupLocation(
                        Guid.NewGuid(),
                        BackupLocationKind.Server,
                        new BackupLocationDescriptionPath(
                            FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelServerLocation",context.Language),
                            machineName,
                            backupPath
                            )
                    );
                }
            }
            else
                result = base.CreateLocationServer();

            return result;
        }

        /// <summary>
        /// Delegates unchanged to the base class; this override adds no behaviour of its own.
        /// </summary>
        public override BusinessResult CreateGenerateProcess(Guid idProcess)
        {
            return base.CreateGenerateProcess(idProcess);
        }

        /// <summary>
        /// Delegates unchanged to the base class, together with the connection context.
        /// </summary>
        public override BusinessResult CreateRestoreProcess(Guid idProcess, ContextConnection contextConnection)
        {
            return base.CreateRestoreProcess(idProcess, contextConnection);
        }

        /// <summary>
        /// Get the state of the creation process
        /// </summary>
        /// <param name="idProcess">Id of the process</param>
        /// <returns>The state</returns>
        public override BusinessResult<ProcessStatus> GetGenerateProcessStatus(Guid idProcess)
        {
            // Returns the base class's status for the given process id without any change.
            return base.GetGenerateProcessStatus(idProcess);
        }

        /// <summary>
        /// Get the state of the restoration process
        /// </summary>
        /// <param name="idProcess">Id of the process</param>
        /// <param name="contextConnection">De connection context</param>
        /// <returns>The state</returns>
        public override BusinessResult<ProcessStatus> GetRestoreProcessStatus(Guid idProcess, ContextConnection contextConnection)
        {
            // Returns the base class's restore status, passing the connection context through.
            return base.GetRestoreProcessStatus(idProcess, contextConnection);
        }

        /// <summary>
        /// Cancel the process given
        /// </summary>
        /// <param name="idProcess">Id of process</param>
        /// <returns>If the process is canceled</returns>
        public override BusinessResult<bool> CancelProcess(Guid idProcess)
        {
            // The base class decides whether the process can be cancelled; the result is returned
            // as is.
            return base.CancelProcess(idProcess);
        }

        /// <summary>
        /// CheckNextSpaceBackup check free space of data backup and sql backup
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        public override BusinessResult<bool> ControlFreeSpaceForWorking(ContainerRootDescription description)
        {
            // The base space check runs first. The SQL-side check is added only when the base
            // check succeeded and returned true.
            BusinessResult<bool> result = base.ControlFreeSpaceForWorking(description);
            long freeSpaceSQL = 0;
            // The helper supplies both the database directory and the free-space query below.
            Lanlavik.Data.SqlClient.SqlHelper sqlhelper = new Lanlavik.Data.SqlClient.SqlHelper();

            if (result.IsSuccess && result.Value)
            {              
                string dataBasePath = string.Empty;
                try
                {
                    // The SQL backup folder is taken as a Backup folder next to the database
                    // directory, for example "D:\Data" becomes "D:\Data\..\Backup\".
                    dataBasePath = sqlhelper.DatabaseDirectoryPath;
                    dataBasePath = Path.Combine(dataBasePath, @"..\Backup\");

                    if (string.IsNullOrEmpty(dataBasePath))
                        throw new BackupException("The path's base wasn't found.");
                }
                catch (Exception ex)
                {
                    // Any exception while finding the path, including the BackupException thrown
                    // just above, is wrapped in a new BackupException that is logged and rethrown.
                    BackupException exception = new BackupException("The control of the technical's backup path was fault.", ex);
                    BackupProcessManager.AddExceptToLog(exception);
                    throw exception;
                }

                try
                {
                    // Free space is measured on the SQL server for the backup folder and compared
                    // below against the estimate for a Full backup.
                    freeSpaceSQL = sqlhelper.GetFreeSpaceOnSqlServer(dataBasePath);

                    // The description is cast to BackupDescription to build the domain filter that
                    // is used to look up the last Full backup in the history.
                    BusinessResult<long?> estimatedSize = GetEstimateSizeNextBackup(new DomainFilter(description as BackupDescription), BackupContentType.Full);

                    // With no known previous size the check passes. Otherwise free space must be
                    // strictly greater than the estimate: a last size of 1000 gives an estimate of
                    // 1100, so 1100 free fails and 1101 free passes.
                    if (estimatedSize.IsSuccess)
                        result.Value = (!estimatedSize.Value.HasValue || (freeSpaceSQL > estimatedSize.Value && estimatedSize.Value.HasValue));
                    else
                        result.Merge(estimatedSize);
                }
                catch(SqlException ex)
                {
                    // A SqlException is logged and then analysed into violations on the result.
                    // Only a SqlCriticalException raised by the analysis escapes, wrapped as a
                    // BackupException.
                    BackupProcessManager.AddExceptToLog(ex);
                    // On enregistre dans les logs l'exception
                    try
                    {
                        SqlExceptionHandler.Analyze(ex, result);
                    }
                    catch (SqlCriticalException critical)
                    {
                        BackupProcessManager.AddExceptToLog(critical);
                        throw new BackupException(critical.Message, critical);
                    }
                }
                catch (SqlHelperException ex)
                {
                    // Failures of the SQL helper are never turned into violations. They are logged
                    // and rethrown as BackupException with the same message.
                    BackupProcessManager.AddExceptToLog(ex);
                    throw new BackupException(ex.Message, ex);
                }
            }

            return result;
        }

        #endregion

        #region IBackupService implementation

        /// <summary>
        /// Search to find the contracts at one location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="backupFilter">Filter to search the backups</param>
        /// <returns>The collection of backups</returns>
        public BusinessResult<PackageFileInfoCollection> ResearchBackupsFromServer(BackupLocation location, BackupFilter backupFilter)
        {
            // An empty match name asks for all backups that the completed filter allows.
            return ResearchMatchBackupsFromServer(location, backupFilter, string.Empty);
        }
        
        /// <summary>
        /// Search to find the contracts at one location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="backupFilter">Filter to search the backups</param>
        /// <param name="matchFileName">Specific name of package to research</param>
        /// <returns>The collection of backups</returns>
        public BusinessResult<PackageFileInfoCollection> ResearchMatchBackupsFromServer(BackupLocation location, BackupFilter backupFilter, string matchFileName)
        {
            // The result is created up front so that a failed search still returns an empty
            // collection rather than null.
            BusinessResult<PackageFileInfoCollection> result = new BusinessResult<PackageFileInfoCollection>();
            result.Value = new PackageFileInfoCollection();

            // A BackupFilter passes the cast in CompletPackageFilter, so its own DomainFilter is
            // kept when it is set.
            BusinessResult<PackageFileInfoCollection> baseResult = ResearchMatchPackagesFromServer(location, backupFilter, matchFileName);

            if (baseResult.IsSuccess)
            {
                // Each package is rewrapped as a BackupFileInfo built only from its container
                // description and location.
                foreach (PackageFileInfo info in baseResult.Value)
                    result.Value.Add(new BackupFileInfo(info.ContainerRootDescription, info.Location));
            }
            else
                result.Merge(baseResult);

            return result;
        }

        /// <summary>
        /// Search to find the contracts at one location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="backupFilter">Filter to search the backups</param>
        /// <returns>The collection of backups</returns>
        public BusinessResult<PackageFileInfoCollection> ResearchBackupsFromWeb(BackupLocation location, BackupFilter backupFilter)
        {
            // Delegates with an empty match name, so every backup the filter allows is returned.
            return ResearchMatchBackupsFromWeb(location, backupFilter, string.Empty);
        }

        /// <summary>
        /// Search to find the contracts at one location
        /// </summary>
        /// <param name="location">Location to search</param>
        /// <param name="backupFilter">Filter to search the backups</param>
        /// <param name="matchFileName">Specific name of package to research</param>
        /// <returns>The collection of backups</returns>
        public BusinessResult<PackageFileInfoCollection> ResearchMatchBackupsFromWeb(BackupLocation location, BackupFilter backupFilter, string matchFileName)
        {
            BusinessResult<PackageFileInfoCollection> result = new BusinessResult<PackageFileInfoCollection>();
            result.Value = new PackageFileInfoCollection();

            // The package search completes the filter from the context before it delegates to the
            // base web search.
            BusinessResult<PackageFileInfoCollection> baseResult = ResearchMatchPackagesFromWeb(location, backupFilter, matchFileName);

            if (baseResult.IsSuccess)
            {
                // The found packages are rewrapped as BackupFileInfo entries, using only their
                // description and location.
                foreach (PackageFileInfo info in baseResult.Value)
                    result.Value.Add(new BackupFileInfo(info.ContainerRootDescription, info.Location));
            }
            else
                result.Merge(baseResult);

            return result;
        }

        /// <summary>
        /// Delete the backup(s) at one location
        /// </summary>
        /// <param name="backups">Backup to delete</param>
        /// <returns>If the integrity is control</returns>
        public BusinessResult<bool> DeleteBackupsFromServer(Collection<BackupFileInfo> backups)
        {
            // The backups are converted to plain PackageFileInfo objects, so
            // DeletePackagesFromServer rebuilds a BackupFileInfo for each one when it updates the
            // history.
            Collection<PackageFileInfo> PackageFileInfos = new Collection<PackageFileInfo>();

            foreach (BackupFileInfo backup in backups)
                PackageFileInfos.Add(new PackageFileInfo(backup.ContainerRootDescription, backup.Location));

            return DeletePackagesFromServer(PackageFileInfos);
        }

        /// <summary>
        /// Delete the backup(s) at one location
        /// </summary>
        /// <param name="backups">Backup to delete</param>
        /// <returns>If the integrity is control</returns>
        public BusinessResult<bool> DeleteBackupsFromWeb(Collection<BackupFileInfo> backups)
        {
            // The same conversion as the server delete: the history update later rebuilds
            // BackupFileInfo objects from these entries.
            Collection<PackageFileInfo> PackageFileInfos = new Collection<PackageFileInfo>();

            foreach (BackupFileInfo backup in backups)
                PackageFileInfos.Add(new PackageFileInfo(backup.ContainerRootDescription, backup.Location));

            return DeletePackagesFromWeb(PackageFileInfos);
        }

        /// <summary>
        /// Get the backup's history
        /// </summary>
        /// <returns></returns>
        public BusinessResult<Collection<BackupFileInfo>> GetHistory(DomainFilter domainFilter)
        {
            BusinessResult<Collection<BackupFileInfo>> result = new BusinessResult<Collection<BackupFileInfo>>();
            // The accessor writes its failures into the result as violations, and Value is
            // whatever list the load returns.
            result.Value = BackupHistoryAccessor.LoadHistory(domainFilter, result);

            return result;
        }

        /// <summary>
        /// Update one history line backup
        /// </summary>
        /// <param name="backupInfo">Package information</param>
        /// <param name="statusInfo">Status's information</param>
        /// <returns>BusinessResult bool</returns>
        public BusinessResult<bool> UpdateHistory(BackupFileInfo backupInfo, BackupStatusInfo statusInfo)
        {
            // Uses this service's own process status accessor. Value is then recomputed from
            // IsSuccess, so it always matches the violations returned.
            BusinessResult<bool> result = UpdateHistory(backupInfo, statusInfo, this.ProcessStatusAccessor);
            result.Value = result.IsSuccess;
            return result;
        }

        /// <summary>
        /// Create the local backup settings if not exist or return it
        /// </summary>
        /// <param name="domainFilter">Backup domain information</param>
        /// <returns>BusinessResult bool</returns>
        public BusinessResult<bool> CreateSettings(DomainFilter domainFilter)
        {
            // Value stays false unless new settings are saved without violations.
            BusinessResult<bool> result = new BusinessResult<bool>();
            // Initialisation du retour
        	result.Value = false;

            // A null filter cannot identify a domain, so it is reported as a violation and nothing
            // is loaded.
            if (domainFilter == null)
            {
                result.Violations.Add(
                    BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Code,
                    "Backup.ServerErrors.CreateSettingsError_CibleVoid"
                );
                return result;
            }

            // A load failure returns at once with the loader's violations and Value false.
            BackupSettings settings = BackupSettingsAccessor.LoadBackupSettings(domainFilter, result);

            if (!result.IsSuccess)
                return result;

            // When settings already exist, a violation is added and Value stays false; nothing is
            // returned or overwritten.
            if (settings != null)
                result.Violations.Add(
                    BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Code,
                    "Backup.ServerErrors.SettingsErrorAllReadyExist"
                );
            else
            {
                // Settings by default for context
                string serverPath = string.Empty;
                string machineName = Environment.MachineName;
                string localPath = string.Empty;
                string machineEndName = Environment.MachineName;
                // Defaults start from the FullServeurRestoreDomaine trigger and are adjusted below
                // according to which paths are configured.
                BackupTriggerType triggers = BackupTriggerType.FullServeurRestoreDomaine;

                // Both paths stay empty when the setup parameters or their Service section are
                // absent, which leaves no location in the dictionary.
                if (SetupParameters.Default != null && SetupParameters.Default.Service != null)
                {
                    serverPath = SetupParameters.Default.Service.BackupNetworkPath;
                    localPath = SetupParameters.Default.Service.BackupLocalPath;
                }

                // 2 locations settings
                Dictionary<BackupSettingsLocationType, BackupLocation> locations = new Dictionary<BackupSettingsLocationType, BackupLocation>();
                // A Server location is stored only when a network path is configured.
                if (!string.IsNullOrEmpty(serverPath))
                {
                    locations.Add(
                        BackupSettingsLocationType.Server,
                        new BackupLocation(
                            Guid.NewGuid(),
                            BackupLocationKind.Server,
                            new BackupLocationDescriptionPath(
                                FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelServerLocation", ServiceContext.Current.Language),
                                machineName,
                                serverPath
                            )
                        )
                    );
                }
                // Without a local path no End location is stored and the trigger value is reduced
                // by 4. With one, the End location is stored as a Server-kind location on the
                // local path.
                if (string.IsNullOrEmpty(localPath))
                    triggers -= 4;
                else
                {
                    locations.Add(
                        BackupSettingsLocationType.End,
                        new BackupLocation(
                            Guid.NewGuid(),
                            BackupLocationKind.Server,
                            new BackupLocationDescriptionPath(
                                FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelEndDomainLocation", ServiceContext.Current.Language),
                                machineEndName,
                                localPath
                            )
                        )
                    );
                }

                // New settings always start with IsEndDomainBackupActive set to false, even when
                // an End location was stored.
                BackupSettings settingsNew = new BackupSettings(
                            domainFilter,
                            triggers,
                            locations
                        )
                    {
                        IsEndDomainBackupActive = false
                    };

                // Save failures are added to the same result, so Value below reports whether the
                // save succeeded.
                BackupSettingsAccessor.SaveBackupSettings(
                    settingsNew,
                    result
                );

                // Setting de retour de la methode
                result.Value = result.IsSuccess;
            }

            return result;
        }

        /// <summary>
        /// Create the local backup settings if not exist or return it
        /// </summary>
        /// <param name="domainFilter">Backup domain information</param>
        /// <returns></returns>
        public BusinessResult<BackupSettings> GetSettings(DomainFilter domainFilter)
        {
            // Value stays null until a load succeeds, which the fallback check further down relies
            // on.
            BusinessResult<BackupSettings> result = new BusinessResult<BackupSettings>();

            // Settings are loaded or created only for a real domain, meaning IdDomain greater than
            // zero.
            if (domainFilter != null && domainFilter.IdDomain > 0)
            {
                result.Value = BackupSettingsAccessor.LoadBackupSettings(domainFilter, result);

                // Create the settings because, don't exist
                if (result.Value == null)
                {
                    // Missing settings are created, saved and then reloaded into the same result.
                    // A failed creation merges its violations instead.
                    BusinessResult<bool> creationSettings = CreateSettings(domainFilter);

                    if (creationSettings.IsSuccess)
                        result.Value = BackupSettingsAccessor.LoadBackupSettings(domainFilter, result);
                    else
                        result.Merge(creationSettings);
                }
            }

            // When there is no filter, the domain id is zero or below, or nothing could be loaded,
            // an unsaved default is returned with only a Local location and the RestoreServeur
            // trigger. Callers therefore get an object even when the result carries violations.
            if (result.Value == null)
            {
                Dictionary<BackupSettingsLocationType, BackupLocation> localdict = new Dictionary<BackupSettingsLocationType, BackupLocation>();
                // The default local path comes from a resource string rather than from the setup
                // parameters.
                localdict.Add(BackupSettingsLocationType.Local, new BackupLocation(
                    Guid.NewGuid(),
                    BackupLocationKind.Local,
                    new BackupLocationDescriptionPath(
                        FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelLocalLocation", CultureInfo.CurrentUICulture),
                        Environment.MachineName,
                        FrameworkResources.Instance.GetStringByLanguage("Backup.Common.DefaultLocalPath", CultureInfo.CurrentUICulture)
                    )
                ));

                result.Value = new BackupSettings(
                    domainFilter,
                    BackupTriggerType.RestoreServeur,
                    localdict
                );
            }

            // Mettre à jour les anciennes version sans local
            else if (result.Value.Locations.ContainsKey(BackupSettingsLocationType.Local).Equals(false))
            {
                // Loaded settings that lack a Local entry get one added in memory only;
                // GetSettings does not save this change.
                result.Value.Locations.Add(
                    BackupSettingsLocationType.Local,
                    new BackupLocation(
                        Guid.NewGuid(),
                        BackupLocationKind.Local,
                        new BackupLocationDescriptionPath(
                            FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelLocalLocation", CultureInfo.CurrentUICulture),
                            Environment.MachineName,
                            FrameworkResources.Instance.GetStringByLanguage("Backup.Common.DefaultLocalPath", CultureInfo.CurrentUICulture)
                        )
                    )
                );
            }

            return result;
        }

        /// <summary>
        /// Update the settings
        /// </summary>
        /// <param name="backupSettings">Backup settings</param>
        /// <returns>BusinessResult bool</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        public BusinessResult<bool> UpdateSettings(BackupSettings backupSettings)
        {
            // Value stays false unless the final save runs and succeeds.
            BusinessResult<bool> result = new BusinessResult<bool>();

            // Initialisation du retour
            result.Value = false;

            // Null settings are rejected with a violation before anything is loaded or checked.
            if (backupSettings == null)
            {
                result.Violations.Add(
                    BusinessErrorKinds.BackupServices.AccessorSettingsUpdateCanceledError,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Code,
                    "Backup.ServerErrors.UpdateSettingsError_EmptySettings"
                );
                return result;
            }

            // Gestion locationLocal
            BackupLocation locationLocal = null;

            // Only the Local entry is read here; it is replaced below when its kind is Server.
            if (backupSettings.Locations.ContainsKey(BackupSettingsLocationType.Local))
                locationLocal = backupSettings.Locations[BackupSettingsLocationType.Local];

            // The stored settings are loaded into the same result, so a load violation blocks the
            // save at the end.
            BackupSettings settings = BackupSettingsAccessor.LoadBackupSettings(backupSettings.Domain, result);

            // A Local entry of Server kind is replaced by the stored Server location. When nothing
            // is stored, the entry is kept as it was sent.
            if(locationLocal!=null && locationLocal.LocationKind == BackupLocationKind.Server)
            {
                if (settings != null && settings.Locations.ContainsKey(BackupSettingsLocationType.Server))
                {
                    backupSettings.Locations.Remove(BackupSettingsLocationType.Local);
                    backupSettings.Locations.Add(
                        BackupSettingsLocationType.Local,
                        settings.Locations[BackupSettingsLocationType.Server]
                    );
                }
            }

            // Gestion de locationEnd
            BackupLocation locationEnd = null;

            if (backupSettings.Locations.ContainsKey(BackupSettingsLocationType.End))
                locationEnd = backupSettings.Locations[BackupSettingsLocationType.End];

            // End locations of Server kind are checked: their path is adjusted and tested for read
            // access before the save.
            if (locationEnd != null && locationEnd.LocationKind == BackupLocationKind.Server)
            {
                // Check and update end domain location 
                BackupLocationDescriptionPath endDomainLocalDescriptionPath = locationEnd.LocationDescription as BackupLocationDescriptionPath;

                // A description that is not a path is thrown as an exception, not reported as a
                // violation.
                if(endDomainLocalDescriptionPath == null)
		            throw new BackupException("Incorrect Server location description.");

                BusinessResult localResult = new BusinessResult();

                // Both calls write into a local result so that a path problem only becomes a
                // single location violation on the main result.
                string endDomainLocalPath = WorkSpaceManager.CheckAndAdjustLocalPath(endDomainLocalDescriptionPath.Path, localResult);
                WorkSpaceManager.ControlState(locationEnd, FileAccess.Read, localResult);

                if (localResult.IsSuccess)
                {
                    // The entry is replaced only when the adjusted path differs from the sent path
                    // ignoring case; "D:\Backup" and "d:\backup" count as equal. The replacement
                    // keeps the Id, kind and label and sets the machine name to this machine.
                    if (!endDomainLocalPath.Equals(endDomainLocalDescriptionPath.Path, StringComparison.InvariantCultureIgnoreCase))
                    {
                        backupSettings.Locations.Remove(BackupSettingsLocationType.End);
                        backupSettings.Locations.Add(
                            BackupSettingsLocationType.End,
                            new BackupLocation(
                                locationEnd.Id,
                                locationEnd.LocationKind,
                                new BackupLocationDescriptionPath(
                                    endDomainLocalDescriptionPath.Label,
                                    Environment.MachineName,
                                    endDomainLocalPath)
                                )
                        );
                    }
                }
                else
                {
                    // This violation stops the save at the end, and the End entry is left
                    // unchanged.
                    result.Violations.Add(
                        BusinessErrorKinds.BackupServices.AccessorLocationUpdateCanceledError,
                        BusinessViolationLevel.Error,
                        ResourceTypes.Code,
                        "Backup.ServerErrors.LocationControlBeforeUpdateEndDomainError"
                    );
                }
            }

            // Check and update server location
            BackupLocation locationServer = null;

            if (backupSettings.Locations.ContainsKey(BackupSettingsLocationType.Server))
                locationServer = backupSettings.Locations[BackupSettingsLocationType.Server];

            // The Server location goes through the same path adjustment and read-access check as
            // the End location.
            if (locationServer != null && locationServer.LocationKind == BackupLocationKind.Server)
            {
                BackupLocationDescriptionPath serverLocalDescriptionPath = locationServer.LocationDescription as BackupLocationDescriptionPath;

                // A Server location without a path description is thrown as an exception rather
                // than reported.
                if (serverLocalDescriptionPath == null)
                    throw new BackupException("Incorrect Server location description.");

                BusinessResult localResult = new BusinessResult();

                // The local result keeps path and access problems separate, so they become one
                // violation on the main result.
                string serverLocalPath = WorkSpaceManager.CheckAndAdjustLocalPath(serverLocalDescriptionPath.Path, localResult);
                WorkSpaceManager.ControlState(locationServer, FileAccess.Read, localResult);

                if (localResult.IsSuccess)
                {
                    // Only a path that changes beyond letter case replaces the entry, keeping its
                    // Id, kind and label and setting the machine name to this machine.
                    if (!serverLocalPath.Equals(serverLocalDescriptionPath.Path, StringComparison.InvariantCultureIgnoreCase))
                    {
                        backupSettings.Locations.Remove(BackupSettingsLocationType.Server);
                        backupSettings.Locations.Add(
                            BackupSettingsLocationType.Server,
                            new BackupLocation(
                                locationServer.Id,
                                locationServer.LocationKind,
                                new BackupLocationDescriptionPath(
                                    serverLocalDescriptionPath.Label,
                                    Environment.MachineName,
                                    serverLocalPath)
                                )
                        );
                    }
                }
                else
                {
                    // A failed check adds a violation, which stops the save at the end.
                    result.Violations.Add(
                        BusinessErrorKinds.BackupServices.AccessorLocationUpdateCanceledError,
                        BusinessViolationLevel.Error,
                        ResourceTypes.Code,
                        "Backup.ServerErrors.LocationControlBeforeUpdateServerError"
                    );
                }
            }

            // Settings are saved only when no violation arose from the load or from the location
            // checks.
            if (result.IsSuccess)
            {
                BackupSettingsAccessor.SaveBackupSettings(backupSettings, result);
                result.Value = result.IsSuccess;
            }

            return result;
        }

        /// <summary>
        /// Get the size for next backup full
        /// </summary>
        /// <returns>The size calculate</returns>
	    public BusinessResult<long?> GetEstimateSizeNextBackup(DomainFilter domainFilter, BackupContentType contentType)
        {
            BusinessResult<long?> result = new BusinessResult<long?>();

            // Value is null when the history holds no entry of this content type for the domain.
            result.Value = BackupHistoryAccessor.GetSizeLastBackupHistoryEntry(domainFilter, contentType, result);

            if (result.Value.HasValue)
            {
                // On prévoit une marge de 10% sur la valeur de la taille estimée 
                result.Value = (long?)(result.Value.Value * 1.10);
            }

            return result;
        }

        /// <summary>
        /// Verify the validation contract for a domain with report service
        /// </summary>
        /// <param name="domainFilter">Domain description information</param>
        /// <param name="locationWeb">Object contain Username and Password</param>
        /// <returns>Always false</returns>
        public BusinessResult<bool> GetValidationContract(DomainFilter domainFilter, BackupLocation locationWeb)
        {
            // Ignores both arguments and returns false with no violation.
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;

            return result;
        }

        /// <summary>
        /// Control the validation contract for a domain with report service
        /// </summary>
        /// <param name="domainFilter">Domain filter</param>
        /// <param name="locationWeb">Object contain Username and Password</param>
        /// <returns>Always false</returns>
        public BusinessResult<bool> SetValidationContract(DomainFilter domainFilter, BackupLocation locationWeb)
        {
            // Ignores both arguments, changes nothing and returns false with no violation.
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;
            
            return result;
        }

        public BusinessResult<bool> ExistDataBase(string applicationName, int idDomain, Version versionBase, string dataSetLabel)
        {
            // Value is false unless a domain is found whose version string can be read.
            BusinessResult<bool> result = new BusinessResult<bool>() { Value = false };

            // An empty application name falls back to the configured application name.
            if (string.IsNullOrEmpty(applicationName))
                applicationName = ConfigDeployment.ApplicationInformations.ApplicationName;

            // The domain is looked up across every configured data source by application, data set
            // label and domain id.
            DomainLocation domain = DomainSqlHelper.GetApplicationDomain(Lanlavik.Data.SqlClient.SqlHelper.GetDataSources(), applicationName, dataSetLabel, idDomain);

            // A missing domain returns false without any violation, so callers cannot tell it
            // apart from a domain that simply does not exist.
            if (domain == null)
                return result;

            // A domain with no version string is reported as a violation and returns false.
            if (string.IsNullOrEmpty(domain.VersionBase))
            {
                result.Violations.Add(
                    BusinessErrorKinds.BackupServices.BaseVersionComparedError,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Code,
                    "Backup.ServerErrors.LocationControlBeforeUpdateServerError"
                );
                return result;
            }

            // The Version constructor throws on a string it cannot parse, so a malformed version
            // ends the call with an exception.
            Version verBase = new Version(domain.VersionBase);

            if (verBase == null)
                result.Violations.Add(
                    BusinessErrorKinds.BackupServices.BaseVersionComparedError,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Code,
                    "Backup.ServerErrors.LocationControlBeforeUpdateServerError"
                );

            // True means the domain exists and its version string could be parsed; versionBase
            // does not take part in this outcome.
            result.Value = true;

            return result;
        }

        #endregion

        #region Internal Generic Methods

        /// <summary>
        /// Update one history line backup
        /// </summary>
        /// <param name="backupInfo">Package information</param>
        /// <param name="statusInfo">Status's information</param>
        /// <param name="statusAccessor">ProcessStatusAccessor of service</param>
        /// <returns>BusinessResult bool</returns>
        internal static BusinessResult<bool> UpdateHistory(BackupFileInfo backupInfo, BackupStatusInfo statusInfo, ProcessStatusAccessor ProcessStatusAccessor)
        {
            // Value stays false unless both the history save and any process update succeed.
            BusinessResult<bool> result = new BusinessResult<bool>();
            // Initialisation du retour
        	result.Value = false;

            // The history entry is saved first; the process status is touched only when this save
            // succeeded.
            BackupHistoryAccessor.SaveBackupHistoryEntry(backupInfo, statusInfo, result);
                
            if (result.IsSuccess)
            {
                // The backup description's Id must have a value, because it identifies the process
                // record to update.
                ProcessStatus process = ProcessStatusAccessor.GetProcess(backupInfo.BackupDescription.Id.Value, result);
                // When no process record is found, the history save alone decides the result and
                // no status is changed.
                if (result.IsSuccess && process != null)
                {
                    if (statusInfo != null)
                    {
                        // A failing BR puts all of its violation messages into Details, but State
                        // is still taken from statusInfo.Status.
                        if (statusInfo.BR != null && !statusInfo.BR.IsSuccess)
                            process.Details = statusInfo.BR.GetAllViolationMessages();
                        else
                            process.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsGenerateInSuccess", CultureInfo.CurrentUICulture);
                        process.State = statusInfo.Status;
                    }
                    else // Process done succesfuly
                    {
                        // A null status is treated as a completed run: the process is marked
                        // WS_SUCCEED with the success text.
                        process.State = WorkStateProcessus.WS_SUCCEED;
                        process.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsGenerateInSuccess", CultureInfo.CurrentUICulture);
                    }
                    // Rate is set to 1 whatever the final state, so a failed run also shows as
                    // fully progressed.
                    process.Rate = 1;

                    // Update failures are added to the result, which makes the Value computed just
                    // after this false.
                    ProcessStatusAccessor.UpdateProcess(process, result);
                }
                // Setting de retour de la methode
                result.Value = result.IsSuccess;
            }

            return result;
        }
        #endregion
    }
}
