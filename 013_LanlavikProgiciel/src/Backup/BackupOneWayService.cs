/*
 * Wraps the base one-way backup service with checks and extra metadata on both sides of a backup.
 * Generate validates its arguments and records progress through a process status accessor bound to
 * "IP.BackupHistory". It then adds business infos to the package description, each only if it is
 * not already present: database name, database version, data set labels and SQL Server version. It
 * also looks for an old backup to rotate out, and calls base.Generate only if no violation has
 * been collected. Restore fills in a default server and database, checks the domain, server and
 * SQL Server version, and delegates to base.Restore only when all checks pass.
 */
namespace Lanlavik.Progiciel.Backup
{
    using Lanlavik.Backup;
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.Package;
    using Lanlavik.Data.Process;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Diagnostics;
    using Lanlavik.Progiciel.Data.Backup;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Progiciel.Data.DatabaseUtils;
    using Lanlavik.Progiciel.Domain;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel.Configuration;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// One BusinessResult per call collects violations from every step. Any violation recorded
    /// before the base call stops the base generation or restore, but does not throw.
    /// </summary>
    public class BackupOneWayService : BackupBaseOneWayService, IBackupOneWayService
    {
        /// <summary>
        /// Every progress update and history write below goes through the accessor obtained here,
        /// tied to the "IP.BackupHistory" name.
        /// </summary>
        protected override ProcessStatusAccessor CreateProcessStatusAccessor()
        {
            return new ProcessStatusAccessor("IP.BackupHistory");
        }

        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override void Generate(GenerateArgs args)
        {
            // Missing arguments or a description without an Id are logged and then thrown as a
            // BackupException. No process status is written in that case.
            if (args == null || args.ContainerRootDescription == null || args.ContainerRootDescription.Id == null)
            {
                BackupException be = new BackupException("invalid request to generate (ContainerRootDescription)");
                BackupProcessManager.AddExceptToLog(be);
                throw be;
            }

            // The result is null when the description is not a BackupDescription. The old-backup
            // search further down is skipped in that case.
            BackupDescription bd = args.ContainerRootDescription as BackupDescription;
            BusinessResult br = new BusinessResult();
            try
            {
                // The progress record is keyed by the description Id, so that Id must hold a Guid.
                // A non-Guid Id throws on the cast, but the finally block still logs the empty
                // result.
                ProcessStatus p = new ProcessStatus { IdProcess = (Guid)args.ContainerRootDescription.Id };

                // started status
                StartProcessGenerate(p, br);

                // Database description
                string catalog = BackupProviderTechnicHelper.GetCurrentBaseName();
                BaseExtendedProperties extendedProperties;
                // The database properties read here feed the database name and both label lookups
                // below. A null result is logged and thrown, and the finally block still logs br.
                extendedProperties = (new SqlHelper()).GetExtendedPropertiesOfCurrentDataBase(catalog);
                if (extendedProperties == null)
                {
                    BackupException be = new BackupException("Extended properties of base doesn't received.");
                    BackupProcessManager.AddExceptToLog(be);
                    throw be;
                }

                // Nom de la base
                Guid guidTemplate = new Guid("884E2022-217D-11DA-B2A4-000E7BBB2B09");
                // The Contains check means a value the caller already put in the description is
                // never overwritten.
                if (!args.ContainerRootDescription.Contains(guidTemplate))
                {
                    args.ContainerRootDescription.AddBusinessInfo(new BusinessInfo(guidTemplate, "Nom de la base visée") { Value = extendedProperties.DataBaseName });
                }

                // Version de la base
                guidTemplate = new Guid("7E313997-1327-41DD-8CA9-79F24BE17250");
                if (!args.ContainerRootDescription.Contains(guidTemplate))
                {
                    BusinessInfo bi = new BusinessInfo(guidTemplate, "Version de la base visée");
                    try
                    {
                        // The version comes first from the current domain location's VersionBase.
                        // If that is missing or unparsable (for example "abc", where TryParse
                        // fails and leaves version null), a lookup by application name is used,
                        // falling back to RadicalApplication when no name is configured.
                        Version version = null;
                        if (ServiceContext.Current != null)
                        {
                            if (ServiceContext.Current.DomainLocation == null || string.IsNullOrEmpty(ServiceContext.Current.DomainLocation.VersionBase) || !Version.TryParse(ServiceContext.Current.DomainLocation.VersionBase, out version))
                            {
                                // cas base mutualisée Exe, Boutique... on recherche donc la version associé à l'application (En fonction du context à chaque fois différent, les bases de données peuvent être distinctes)
                                if (ConfigDeployment.ApplicationInformations != null && !string.IsNullOrEmpty(ConfigDeployment.ApplicationInformations.ApplicationName))
                                {
                                    version = DataBaseManager.GetVersionOfDataBaseMultiApp(ConfigDeployment.ApplicationInformations.ApplicationName);
                                }
                                else
                                {
                                    version = DataBaseManager.GetVersionOfDataBaseMultiApp(ServiceContext.Current.RadicalApplication);
                                }
                            }

                            // If every lookup yields null, Value is left unset, but the info is
                            // still added at the end of this block.
                            if (version != null)
                            {
                                bi.Value = version.ToString();
                            }
                        }
                        else
                        {
                            // Without a service context no lookup is attempted, and the version
                            // info is stored as an empty string.
                            bi.Value = string.Empty;
                        }
                    }
                    catch (ArgumentNullException)
                    {
                    }
                    catch (InvalidOperationException)
                    {
                    }

                    args.ContainerRootDescription.AddBusinessInfo(bi);
                }

                // data set used
                guidTemplate = new Guid("90C91AD2-FA36-49D6-9516-CE8D570F6F85");
                // Violations from this lookup are merged into br, so a failure here later prevents
                // base.Generate from running. A null label is turned into an empty string.
                BusinessResult<string> brLabel = ServicesDomainHelper.PropertyValueOfBase(extendedProperties, "DataSetLabel");
                br.Merge(brLabel);
                if (brLabel.Value == null)
                {
                    brLabel.Value = string.Empty;
                }

                // The data set label is added only when the lookup succeeded and no value was
                // supplied by the caller.
                if (brLabel.IsSuccess && !args.ContainerRootDescription.Contains(guidTemplate))
                {
                    BusinessInfo bi = new BusinessInfo(guidTemplate, "Libellé des données de la base visée") { Value = brLabel.Value };
                    args.ContainerRootDescription.AddBusinessInfo(bi);
                }

                // récupération du label de la base pour Backup employé machine
                string clientLabel = null;
                // The client label is kept only on success. It stays null otherwise, which
                // disables both employee-machine branches below.
                BusinessResult<string> brClientLabel = ServicesDomainHelper.ClientDataSetLabelOfBase(extendedProperties);
                br.Merge(brClientLabel);
                if (brClientLabel.IsSuccess)
                {
                    clientLabel = brClientLabel.Value;
                }
                // For an employee machine backing up toward the source, the client label replaces
                // the data set label under the same key, even one that is already present. For
                // example, an existing "Paie" and a client label "PAIE" compare equal with the
                // case-insensitive check and are left alone, while "Compta" would be replaced.
                if (args.IsEmployeeMachine && args.UserDestination == BackupUserDestination.Source && brClientLabel.IsSuccess && clientLabel != null)
                {
                    BusinessInfo biClientLabel = null;
                    if (!args.ContainerRootDescription.Contains(guidTemplate))
                    {
                        biClientLabel = new BusinessInfo(guidTemplate, "Libellé des données de la base visée") { Value = clientLabel };
                        args.ContainerRootDescription.AddBusinessInfo(biClientLabel);
                    }
                    else
                    {
                        biClientLabel = args.ContainerRootDescription.GetBusinessInfo(guidTemplate);
                    }

                    if (!clientLabel.Equals(biClientLabel.Value, StringComparison.CurrentCultureIgnoreCase))
                    {
                        biClientLabel.Value = clientLabel;
                    }
                }

                // recherche des old backup
                BackupFileInfo bfiOld = null;
                string filePathOldBackup = string.Empty;
                // The old-backup search runs only when the description is a BackupDescription.
                if (bd != null /* cela signifie que le package à générer n'est pas interne*/ )
                {
                    // update process
                    UpdateProcessResearchOldBackup(p, br);

                    BusinessResult brOld = new BusinessResult();
                    BackupSettings settings = BackupSettingsAccessor.LoadBackupSettings(new DomainFilter(bd), brOld);
                    // The default of 5 applies when the settings fail to load. Clearing brOld's
                    // violations at that point means a missing setting never fails generation, and
                    // only DetectOldBackup's own violations reach br.
                    int nbOldBackups = 5;
                    if (brOld.IsSuccess)
                    {
                        nbOldBackups = settings.EndDomainTurnOver;
                    }
                    else
                    {
                        brOld.Violations.Clear();
                    }

                    // This returns the path of an existing backup to be replaced, or leaves the
                    // empty default. bfiOld receives that file's info for the history update after
                    // generation.
                    filePathOldBackup = BackupDescriptionHelper.DetectOldBackup(args, nbOldBackups, brOld, out bfiOld, true);
                    br.Merge(brOld);
                }

                // récupération du label d'origine de la base pour les cas de Backup employé machine vers BDD
                if (args.IsEmployeeMachine && args.UserDestination == BackupUserDestination.Destination && clientLabel != null)
                {
                    // For an employee machine backing up toward the destination, the client label
                    // is also stored as the original label under a separate key, again only if the
                    // caller did not supply one.
                    guidTemplate = new Guid("2D5BA881-99A8-4757-A06E-CB5493B97A39");
                    if (!args.ContainerRootDescription.Contains(guidTemplate))
                    {
                        BusinessInfo bi = new BusinessInfo(guidTemplate, "Libellé d'origine des données de la base visée");
                        try
                        {
                            bi.Value = clientLabel;
                        }
                        catch (ArgumentNullException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                        }

                        args.ContainerRootDescription.AddBusinessInfo(bi);
                    }
                }

                // Version SQL Server
                guidTemplate = new Guid("52943709-1abb-4abe-b413-41e8bb6d0462");
                SqlHelper helper = new SqlHelper();
                Version versionSql = helper.SqlServerVersion;
                if (versionSql == null)
                {
                    versionSql = new Version(0, 0, 0, 0);
                }
                if (!args.ContainerRootDescription.Contains(guidTemplate))
                {
                    args.ContainerRootDescription.AddBusinessInfo(new BusinessInfo(guidTemplate, "Version SQL Server concerné") { Value = versionSql.ToString() });
                }

                // verification avant start backup
                if (br.IsSuccess)
                {
                    // The base generation runs only if none of the steps above added a violation.
                    // Otherwise the method continues straight to the status check.
                    base.Generate(args);
                }

                // The latest stored status for this process is read back after generation, so an
                // Error state set during generation is visible here.
                ProcessStatus processLast = this.ProcessStatusAccessor.GetProcess(p.IdProcess, br);
                // The old file is deleted only after the new generation succeeded and did not end
                // in Error. That way a failed run leaves the previous backup in place, and an
                // empty or vanished path skips deletion.
                if (br.IsSuccess && processLast != null && processLast.State != Lanlavik.Data.Process.WorkStateProcessus.Error && !string.IsNullOrEmpty(filePathOldBackup) && File.Exists(filePathOldBackup))
                {
                    UpdateProcessReplaceOldBackup(p, br);
                    File.Delete(filePathOldBackup);

                    // Memory locations keep no history. For other locations, the old file's
                    // history entry is updated with the final state, and its result is merged only
                    // on failure.
                    if (args.LocationToStoreBackup.LocationKind != BackupLocationKind.Memory)
                    {
                        BusinessResult<bool> brUpdatedHistory = BackupService.UpdateHistory(bfiOld, new BackupStatusInfo(true, processLast.State, br), this.ProcessStatusAccessor);
                        if (!brUpdatedHistory.IsSuccess)
                        {
                            br.Merge(brUpdatedHistory);
                        }
                    }
                }
                else if (processLast != null && processLast.State == Lanlavik.Data.Process.WorkStateProcessus.Error)
                {
                    // Replacing br drops every violation collected so far, so the finally block
                    // logs an empty result for a run that ended in Error.
                    br = new BusinessResult();      // pour ne pas loguer faux positif des request to kill
                }
            }
            finally
            {
                // The result is logged on every path out of the try, including exceptions thrown
                // above.
                BackupProcessManager.AddResultToLog(br);
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override void Restore(RestoreArgs args)
        {
            // The accessor is pointed at the restore's connection before any check, so later
            // status reads and writes use that connection.
            this.ProcessStatusAccessor.ContextConnection = args.ContextConnection;

            // Defaults apply only when overwriting an existing domain. An empty DataSource becomes
            // the current instance, and an empty BaseName becomes the current database.
            if (!args.RestoreNewDomain && args.ContextConnection != null)
            {
                // server par défaut:
                if (string.IsNullOrEmpty(args.ContextConnection.DataSource))
                {
                    // pas de connexion => par défaut localhost
                    args.ContextConnection.DataSource = BackupProviderTechnicHelper.GetCurrentInstance();
                }

                // base de données par défaut dans le cas d'écrasement de base
                if (string.IsNullOrEmpty(args.ContextConnection.BaseName))
                {
                    args.ContextConnection.BaseName = BackupProviderTechnicHelper.GetCurrentBaseName();
                }
            }

            BackupDescription bd = null;
            // An invalid request is logged and thrown as a BackupException, and nothing is
            // restored.
            if (args == null || args.BackupFileInfo == null || args.BackupFileInfo.ContainerRootDescription == null || args.BackupFileInfo.ContainerRootDescription.Id == null)
            {
                BackupException be = new BackupException("invalid request to restore (ContainerRootDescription)");
                BackupProcessManager.AddExceptToLog(be);
                throw be;
            }

            bd = args.BackupFileInfo.ContainerRootDescription as BackupDescription;

            BusinessResult br = new BusinessResult();
            // Domain, server and version checks run only for a BackupDescription. An internal
            // package goes straight to base.Restore.
            if (bd != null /* cela signifie que le package à restorer n'est pas interne*/)
            {
                if (args.RestoreNewDomain)
                {
                    // le nouveau domain ne doit pas correspondre à ceul déjà connus
                    IEnumerable<DomainLocation> domainsKnowned = this.GetDomainsKnowned();
                    // A new domain is refused when its Id is already known and either no new label
                    // was given or the label matches a known one ignoring case. For example, known
                    // label "Test" with new label "TEST" is refused, while "Test2" passes.
                    var domainFinded = domainsKnowned.Where((item) => item.Id == bd.IdDomain).ToList();
                    if (domainFinded != null && domainFinded.Count > 0)
                    {
                        if (args.NewDataSetLabel == null || domainFinded.Count((domain) => domain.DataSetLabel.Equals(args.NewDataSetLabel, StringComparison.InvariantCultureIgnoreCase)) > 0)
                        {
                            br.Violations.Add(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, BusinessViolationLevel.Error, ResourceTypes.BusinessResourceName, "Backup.ServerErrors.NewDomainToRestoreIsKnown", bd.IdDomain);
                        }
                    }
                }
                else if (ServiceContext.Current != null && bd.IdDomain != ServiceContext.Current.DomainId)
                {
                    // When a service context exists, an overwrite must target the same domain the
                    // backup was taken from.
                    br.Violations.Add(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, BusinessViolationLevel.Error, ResourceTypes.BusinessResourceName, "Backup.ServerErrors.DomainToRestoreAndCurrentNotEqual");
                }

                // serveur du backup
                var serversKnown = new List<string>(SqlHelper.GetDataSources());
                // An empty server list is recorded as a violation. The membership test below then
                // also fails, so two violations are added.
                if (serversKnown == null || serversKnown.Count == 0)
                {
                    br.Violations.Add(BusinessErrorKinds.BackupServices.NoDataSourceToRestoreError, BusinessViolationLevel.Error, ResourceTypes.BusinessResourceName, "Backup.ServerErrors.NoDataSourceToRestore");
                }

                // The target DataSource must match one of the listed servers, ignoring case.
                if (serversKnown.Count((item) => item.Equals(args.ContextConnection.DataSource, StringComparison.InvariantCultureIgnoreCase)) == 0)
                {
                    br.Violations.Add(BusinessErrorKinds.BackupServices.DataSourceNotExistError, BusinessViolationLevel.Error, ResourceTypes.BusinessResourceName, "Backup.ServerErrors.DataSourceOfRestoreNotExist", args.ContextConnection.DataSource);
                }

                // test version SQLSERVEUR
                SqlHelper sqlHelper = new SqlHelper(args.ContextConnection.DataSource);
                Version versionSqlTarget = sqlHelper.SqlServerVersion;
                // A target server whose version compares lower than the backup's recorded SQL
                // Server version under VersionHelper.CompareTo is refused, with both versions
                // included in the message.
                if (VersionHelper.CompareTo(versionSqlTarget, bd.VersionSqlServer, 2) < 0)
                {
                    br.Violations.Add(BusinessErrorKinds.BackupServices.DataSourceVersionComparedError, BusinessViolationLevel.Error, ResourceTypes.BusinessResourceName, "Backup.ServerErrors.DataSourceVersionIncompatible", args.ContextConnection.DataSource, versionSqlTarget, bd.VersionSqlServer);
                }
            }

            // All checks accumulate into br rather than stopping at the first failure. On any
            // violation the restore is skipped and the messages are only traced at Debug level,
            // without throwing.
            if (br.IsSuccess)
            {
                base.Restore(args);
            }
            else
            {
                Trace.WriteLine(br.GetAllViolationMessages(), TraceLevel.Debug);
            }
        }

        protected override void BackupLocationManagerStoring(object sender, BackupLocationStoringEventArgs e)
        {
            // Passes straight to the base handler and adds no behaviour of its own.
            base.BackupLocationManagerStoring(sender, e);
        }

        protected override void BackupLocationManagerStored(object sender, BackupLocationStoredEventArgs e)
        {
            // Nothing is done when the store failed or targeted memory, and in that case even the
            // base handler is not called.
            if (e.BR.IsSuccess)
            {
                if (e.PackageFileInfo.Location.LocationKind != BackupLocationKind.Memory)
                {
                    base.BackupLocationManagerStored(sender, e);

                    BackupFileInfo backupPackageFileInfo = new BackupFileInfo(e.PackageFileInfo.ContainerRootDescription, e.PackageFileInfo.Location, e.PackageFileInfo.FileName);
                    // After the base handler runs, the new package is recorded in history as
                    // Complete. The history result is merged into the event's result and then
                    // logged.
                    BusinessResult<bool> brUpdatedHistory = BackupService.UpdateHistory(backupPackageFileInfo, new BackupStatusInfo(false, Lanlavik.Data.Process.WorkStateProcessus.Complete, e.BR), this.ProcessStatusAccessor);
                    e.BR.Merge(brUpdatedHistory);

                    BackupProcessManager.AddResultToLog(e.BR);
                }
            }
        }

        #region Called Methodes

        /// <summary>
        /// Gets the domains knowned.
        /// </summary>
        /// <returns>Les domaines connus par l'application.</returns>
        private IEnumerable<DomainLocation> GetDomainsKnowned()
        {
            IEnumerable<DomainLocation> argDomainLocations = null;

            try
            {
                // Domains are gathered across every known data source for the configured
                // application name. A SqlException is logged and rethrown wrapped in a
                // BackupException.
                argDomainLocations = DomainSqlHelper.GetApplicationDomains(SqlHelper.GetDataSources(), ConfigDeployment.ApplicationInformations.ApplicationName);
            }
            catch (SqlException ex)
            {
                BackupException be = new BackupException("The Contexte was failed.", ex);
                BackupProcessManager.AddExceptToLog(be);
                throw be;
            }

            return argDomainLocations;
        }

        /// <summary>
        /// Starts the process generate.
        /// </summary>
        /// <param name="processStatus">Status of the process.</param>
        /// <param name="br">The br.</param>
        private void StartProcessGenerate(ProcessStatus processStatus, BusinessResult br)
        {
            // Sets the process to InProgress with a rate of 0 and persists it. Any failure to
            // persist is added to br and so blocks base.Generate later.
            processStatus.Label = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelGenerateBackup", CultureInfo.CurrentUICulture);
            processStatus.State = Lanlavik.Data.Process.WorkStateProcessus.InProgress;
            processStatus.Rate = 0;
            processStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsStartingGenerateBackup", CultureInfo.CurrentUICulture);
            this.ProcessStatusAccessor.UpdateProcess(processStatus, br);
        }

        private void UpdateProcessResearchOldBackup(ProcessStatus processStatus, BusinessResult br)
        {
            // Moves the rate to 0.01 and persists it. The state stays as set by
            // StartProcessGenerate.
            processStatus.Rate = 0.01;
            processStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsSearchOldBackup", CultureInfo.CurrentUICulture);
            this.ProcessStatusAccessor.UpdateProcess(processStatus, br);
        }

        private void UpdateProcessReplaceOldBackup(ProcessStatus processStatus, BusinessResult br)
        {
            // Only the details text changes here. The rate and state keep their previous values
            // when the status is persisted.
            processStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsReplaceOldBackup", CultureInfo.CurrentUICulture);
            this.ProcessStatusAccessor.UpdateProcess(processStatus, br);
        }

        protected void UpdateProcessGenerateInError(ProcessStatus processStatus, BusinessResult br)
        {
            // A null status is ignored. Otherwise the status is set to Error with a localized
            // detail and persisted, and that Error state is what Generate later reads back.
            if (processStatus != null)
            {
                processStatus.State = Lanlavik.Data.Process.WorkStateProcessus.Error;
                processStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsGenerateInError", CultureInfo.CurrentUICulture);
                this.ProcessStatusAccessor.UpdateProcess(processStatus, br);
            }
        }

        #endregion
    }
}
