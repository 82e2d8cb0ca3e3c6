/*
 * Client-side base class that runs backup generation and restore as long server-side processes and
 * watches them through an IBackupProcessMonitor. Generate and Restore first create a process on
 * the server under a fresh Guid and start it. They then attach cancel and state handlers to the
 * monitor and interpret the status that Launch returns. The state handlers poll the server through
 * GetGenerateProcessStatus or GetRestoreProcessStatus. Background workers move the .svgx package
 * between the client and the server, and the TransfertActivity flag on the arguments tells the
 * polling handler when to start the next step. The ProcessStatus property is shared by the storage
 * event handlers and the polling methods: while it is set, polling returns it instead of calling
 * the service.
 */
namespace Lanlavik.Backup
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.Package;
    using Lanlavik.Data.Process;
    using Lanlavik.Diagnostics;
    using Lanlavik.IO;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Every service-facing property re-applies the main configuration when ChangeConfigNeed is
    /// set. Sub-providers for locations and packages are resolved through InstanceFor and given the
    /// same ServiceInstance. Results and errors travel through BusinessResult out-parameters, and
    /// exceptions are used only for missing arguments and unfinished processes.
    /// </summary>
    public abstract class BackupDataProviderBase : BusinessDataProviderBase, IBackupDataProviderBase
    {
        /// <summary>
        /// Gestionnaire des périphériques inutilisables.
        /// </summary>
        private EventHandler<BackupLocationEventArgs> _useLessLocation;

        #region IBackupDataProviderBase

        /// <summary>
        /// Nécessité de changement de configuration pour l'appel à un Service.
        /// </summary>
        public bool ChangeConfigNeed
        {
            // When a subclass sets this to true, the next access to any of the three service
            // getters re-applies the main singleton's configuration and clears the flag, so the
            // reconfiguration happens once per request.
            get; 
            protected set;
        }

        /// <summary>
        /// Getter du dataProvider de services permetttant de gérer le traitement d'une copie.
        /// </summary>
        public virtual IBackupBaseService ServiceInstance
        {
            get
            {
                // The flag is cleared after the reconfiguration, so later calls go straight to the
                // cached helper instance. PackageDataProvider and LocationDataProvider read this
                // getter, so resolving either of them can also trigger the reconfiguration.
                if (this.ChangeConfigNeed)
                {
                    ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
                }

                this.ChangeConfigNeed = false;
                return ServiceProviderHelper<IBackupBaseService>.Instance;
            }
        }

        /// <summary>
        /// Getter du dataProvider de services permetttant de réaliser les appels en OneWay.
        /// </summary>
        public virtual IBackupBaseOneWayService ServiceInstanceOneWay
        {
            get
            {
                // Same one-shot reconfiguration as ServiceInstance. The one-way proxy is used for
                // Generate and Restore calls that return nothing, whose progress is then polled.
                if (this.ChangeConfigNeed)
                {
                    ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
                }

                this.ChangeConfigNeed = false;
                return ServiceProviderHelper<IBackupBaseOneWayService>.Instance;
            }
        }

        /// <summary>
        /// Getter du dataProvider de services permetttant d'envoyer un fichier stocké sur le poste client vers le poste serveur.
        /// </summary>
        public virtual IBackupBaseStreamingService ServiceInstanceTransfert
        {
            get
            {
                // Streaming proxy for the file uploads and downloads done by
                // TransfertBackupFromLocal and TransfertBackupToLocal. It uses the same one-shot
                // reconfiguration rule as the other service getters.
                if (this.ChangeConfigNeed)
                {
                    ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
                }

                this.ChangeConfigNeed = false;
                return ServiceProviderHelper<IBackupBaseStreamingService>.Instance;
            }
        }

        /// <summary>
        /// Getter du dataProvider de packages.
        /// </summary>
        protected virtual PackageFileInfoDataProvider PackageDataProvider
        {
            get
            {
                var dp = this.InstanceFor<PackageFileInfoDataProvider>(PackageFileInfoDataProvider.Description);
                // The provider is resolved again on every access and its ServiceInstance is
                // overwritten each time, so it always calls the service through this class's
                // current proxy.
                dp.ServiceInstance = this.ServiceInstance;
                return dp;
            }
        }

        /// <summary>
        /// Cache de la liste des emplacements disponibles pour rechercher des packages.
        /// </summary>
        public static CacheDescription<string, BackupLocation> BackupLocationCacheDescription = new CacheDescription<string, BackupLocation>(ObjectScope.Domain);

        /// <summary>
        /// Cache des emplacements
        /// </summary>
        protected virtual Cache<string, BackupLocation> BackupLocationCache
        {
            get
            {
                // Resolved from the static domain-scoped description above, so every provider that
                // resolves it in the same domain sees the same cached locations.
                return this.InstanceFor<Cache<string, BackupLocation>>(BackupLocationCacheDescription);
            }
        }

        /// <summary>
        /// Getter du dataProvider d'emplacements.
        /// </summary>
        protected virtual BackupLocationDataProvider LocationDataProvider
        {
            get
            {
                var dp = this.InstanceFor<BackupLocationDataProvider>(BackupLocationDataProvider.Description);
                dp.ServiceInstance = this.ServiceInstance;
                return dp;
            }
        }

        /// <summary>
        /// Status of process
        /// </summary>
        public ProcessStatus ProcessStatus
        {
            // While this holds a value, GetGenerateProcessStatus and GetRestoreProcessStatus
            // return it without calling the server. BackupLocationManager_Storing sets it from the
            // storage progress. The storage handlers and both transfer methods reset it to null.
            get;
            protected set;
        }

        /// <summary>
        /// Le filtre de sélection des packages à afficher.
        /// </summary>
        public PackageFilter PackageFilter
        {
            // Default filter used by ResearchMatchBackupsFrom when the caller passes no filter of
            // its own.
            get;
            set;
        }

        /// <summary>
        /// Valeur pour l'utilisation ou non des datas locals
        /// </summary>
        public virtual bool UseLocalData
        {
            get
            {
                // Decides how TransfertBackupFromLocal uploads a file: with a Local configuration
                // the file is copied straight into the workspace directory; with any other
                // configuration it is streamed through the transfer service.
                return ServiceProvider.Instance.CurrentConfigurationType == Lanlavik.ServiceModel.Configuration.ConfigurationType.Local;
            }
        }

        /// <summary>
        /// Création d'un service.
        /// </summary>
        public BackupDataProviderBase()
        {
            // Starting with no filter means a search that gets no explicit filter hands null to
            // the package provider.
            this.PackageFilter = null;
        }

        /// <summary>
        /// Cancel a process.
        /// </summary>
        /// <param name="idProcess">Process's Id</param>
        /// <param name="br">Business result</param>
        public virtual void CancelProcess(Guid idProcess, out BusinessResult br)
        {
            br = new BusinessResult();

            // The server's result is merged only when it failed, so a successful cancel leaves br
            // empty.
            var resultCancel = this.ServiceInstance.CancelProcess(idProcess);

            if (!resultCancel.IsSuccess)
            {
                br.Merge(resultCancel);
            }

            // Runs after the merge, so any violation of the AccessorProcessLoadError kind coming
            // back from the server goes through br.Clear before the caller sees the result.
            br.Clear(BusinessErrorKinds.DatabaseRef.AccessorProcessLoadError);
        }

        /// <summary>
        /// Méthode permettant de créer un emplacement pour un serveur de base sql déclaré.
        /// </summary>
        /// <param name="br">Permet de récupérer les messages d'erreur ou alerte.</param>
        /// <returns>Retourne un emplacement pour un serveur de base sql.</returns>
        public virtual BackupLocation GetBackupLocationServer(out BusinessResult br)
        {
            return this.LocationDataProvider.CreateLocationServer(out br);
        }

        /// <summary>
        /// Génération du package à partira des données sources.
        /// </summary>
        /// <param name="genArgs">Arguments d'entrées.</param>
        /// <param name="processMonitor">Permet de lancer le processus long.</param>
        /// <param name="br">Résultat métier.</param>
        public void Generate(GenerateArgs genArgs, IBackupProcessMonitor processMonitor, out BusinessResult br)
        {
            // Ordering contract: create the server process, start generation one-way, then let the
            // monitor poll until the work ends. Each step returns early on failure, before any
            // monitor handler is attached.
            br = new BusinessResult();

            if (processMonitor == null)
            {
                throw new PackageException("The monitor wasn't given.");
            }

            // The same Guid identifies the server process and is stamped into the package
            // description. The polling handlers later query status by this id, and the download
            // reads the server workspace folder named after it.
            Guid idProcess = Guid.NewGuid();
            genArgs.ContainerRootDescription.Id = idProcess;

            this.InternalCreateGenerateProcess(idProcess, out br);

            if (!br.IsSuccess)
            {
                return;
            }

            // One-way call: nothing comes back from the server here. The br check that follows
            // still holds the result of the process creation.
            this.InternalGenerateOneWay(genArgs, br);

            if (!br.IsSuccess)
            {
                return;
            }
            
            try
            {
                // RequestStateGenerate polls the server and, once generation finishes for a
                // LocalComputer destination, starts the download. RequestCancel cancels the server
                // process and marks LastRequest.
                processMonitor.RequestCancel += this.ProcessMonitor_RequestCancel;
                processMonitor.RequestState += this.ProcessMonitor_RequestStateGenerate;

                var context = new BackupContextMonitor(genArgs);
                // The context carries the arguments and its own BusinessResult. The handlers and
                // the download worker write into that result, and it is merged into br after
                // Launch returns.
                var status = processMonitor.Launch(context);

                if (status != null)
                {
                    // Violations are added only while the context result is still successful, so
                    // an error already recorded by a handler or the download is not hidden by a
                    // generic message.
                    switch (status.State)
                    {
                        // A cancel with no details is reported as Minor with the generic canceled
                        // message. When the status carries details, those details are reported at
                        // Major level.
                        case WorkStateProcessus.Cancel:
                            if (context.BusinessResult.IsSuccess)
                            {
                                if (string.IsNullOrEmpty(status.Details))
                                {
                                    context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Minor, ResourceTypes.Resource, "Backup.Common.CanceledGenerateBackup");
                                }
                                else
                                {
                                    context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Major, ResourceTypes.Resource, status.Details);
                                }
                            }

                            break;
                        case WorkStateProcessus.Error:
                            if (context.BusinessResult.IsSuccess)
                            {
                                if (string.IsNullOrEmpty(status.Details))
                                {
                                    context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.ProcessDetailsGenerateInError");
                                }
                                else
                                {
                                    context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Major, ResourceTypes.Resource, status.Details);
                                }
                            }

                            break;

                        // Launch returned while the server still reports Waiting or Launch, so
                        // generation never reached an end state. Generate throws in this case;
                        // Restore handles it differently.
                        case WorkStateProcessus.Waiting:
                        case WorkStateProcessus.Launch:
                            throw new PackageException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProgressGenerateNoTerminated", CultureInfo.CurrentUICulture));

                        case WorkStateProcessus.Finish:
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // A null status from Launch is treated as an unterminated process and reported
                    // as a Major violation.
                    if (context.BusinessResult.IsSuccess)
                    {
                        context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.ProgressGenerateNoTerminated");
                    }
                }

                br.Merge(context.BusinessResult);
            }
            finally
            {
                if (br.IsSuccess)
                {
                    // on vide le cache des emplacements pour réobtenir l'estimation du disque serveur maintenant que le package a sûrement été généré
                    this.LocationDataProvider.ClearCache();
                }
            }
        }

        /// <summary>
        /// Methode creer un processus de restauration.
        /// </summary>
        /// <param name="idProcess">Guid pour le process.</param>
        /// <param name="restArgs">Arguments pour la restauration.</param>
        /// <param name="br">Resultat metier</param>
        protected virtual void InternalCreateRestoreProcess(Guid idProcess, RestoreArgs restArgs, out BusinessResult br)
        {
            // A null argument set or a null connection is replaced by a new empty
            // ContextConnection, so the service always receives a connection object.
            // GetRestoreProcessStatus applies the same rule.
            if (restArgs == null || restArgs.ContextConnection == null)
            {
                br = this.ServiceInstance.CreateRestoreProcess(idProcess, new ContextConnection());
            }
            else
            {
                br = this.ServiceInstance.CreateRestoreProcess(idProcess, restArgs.ContextConnection);
            }
        }

        /// <summary>
        /// Methode creer un processus de generation.
        /// </summary>
        /// <param name="idProcess">Guid pour le process.</param>
        /// <param name="br">Resultat metier</param>
        protected virtual void InternalCreateGenerateProcess(Guid idProcess, out BusinessResult br)
        {
            br = this.ServiceInstance.CreateGenerateProcess(idProcess);
        }
        
        /// <summary>
        /// Méthode pour générer le package de sauvegarde de façon asynchrone.
        /// </summary>
        /// <param name="genArgs">Arguments pour la génération.</param>
        /// <param name="br">Résultat metier</param>
        protected virtual void InternalGenerateOneWay(GenerateArgs genArgs, BusinessResult br)
        {
            // No status or error comes back from this call. Generate learns about progress and
            // failures only through the polling done by RequestStateGenerate.
            this.ServiceInstanceOneWay.Generate(genArgs);
        }

        /// <summary>
        /// Méthode permettant d'obtenir une liste d'emplacements disponibles pour rechercher des packages de sauvegarde.
        /// </summary>
        /// <param name="br">Permet de récupérer les messages d'erreur ou alerte.</param>
        /// <returns>Retourne une liste d'emplacement.</returns>
        public virtual BackupLocationCollection GetBackupLocations(out BusinessResult br)
        {
            return new BackupLocationCollection(this.LocationDataProvider.GetEntities(out br));
        }
        
        /// <summary>
        /// Méthode permettant d'obtenir le statut du traitement en mode asynchrone.
        /// </summary>
        /// <param name="process">ID du processus à récupèrer.</param>
        /// <param name="br">Business result</param>
        /// <returns>Retourne le status du processus.</returns>
        public virtual ProcessStatus GetGenerateProcessStatus(Guid process, out BusinessResult br)
        {
            br = new BusinessResult();
            ProcessStatus processStatus = null;
            // The server is queried only when no storage status is pending. Otherwise the status
            // recorded by BackupLocationManager_Storing is returned unchanged and br stays empty.
            if (this.ProcessStatus == null)
            {
                // Timeouts are retried: each timeout with count below 3 increments count and loops
                // again. That allows up to four calls in total; after the fourth timeout the loop
                // exits with processStatus null.
                int count = 0;
                while (true)
                {
                    try
                    {
                        var resultProcessStatus = this.ServiceInstance.GetGenerateProcessStatus(process);

                        if (!resultProcessStatus.IsSuccess)
                        {
                            br.Merge(resultProcessStatus);
                        }

                        // Value is taken even when the call failed, so callers may get a status
                        // together with violations in br.
                        processStatus = resultProcessStatus.Value;
                    }
                    catch (TimeoutException ex)
                    {
                        Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0} : \"{1}\" on GetGenerateProcessStatus (essai : {2}).", ex.GetType(), ex.Message, count), TraceLevel.Warning);
                        if (count < 3)
                        {
                            count++;
                            // br is reset before each retry, so only the last attempt's outcome
                            // reaches the caller. After four timeouts the method returns null with
                            // an empty br.
                            br = new BusinessResult();
                            continue;
                        }
                    }

                    break;
                }

                return processStatus;
            }

            return this.ProcessStatus;
        }

        /// <summary>
        /// Methode obtenir le status du processus.
        /// </summary>
        /// <param name="process">Id du process.</param>
        /// <param name="context">Contexte de base pour le status du process.</param>
        /// <param name="br">Resultat metier</param>
        /// <returns>Status du processus.</returns>
        public virtual ProcessStatus GetRestoreProcessStatus(Guid process, ContextConnection context, out BusinessResult br)
        {
            br = new BusinessResult();
            ProcessStatus processStatus = null;
            // Same cached-status shortcut and four-attempt timeout retry as
            // GetGenerateProcessStatus, with a null connection replaced by an empty
            // ContextConnection.
            if (this.ProcessStatus == null)
            {
                int count = 0;
                while (true)
                {
                    try
                    {
                        BusinessResult<ProcessStatus> resultProcessStatus = null;
                        if (context == null)
                        {
                            resultProcessStatus = this.ServiceInstance.GetRestoreProcessStatus(process, new ContextConnection());
                        }
                        else
                        {
                            resultProcessStatus = this.ServiceInstance.GetRestoreProcessStatus(process, context);
                        }

                        if (!resultProcessStatus.IsSuccess)
                        {
                            br.Merge(resultProcessStatus);
                        }

                        processStatus = resultProcessStatus.Value;
                    }
                    catch (TimeoutException ex)
                    {
                        Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0} : \"{1}\" on GetGenerateProcessStatus (essai : {2}).", ex.GetType(), ex.Message, count), TraceLevel.Warning);
                        if (count < 3)
                        {
                            count++;
                            br = new BusinessResult();
                            continue;
                        }
                    }

                    break;
                }

                return processStatus;
            }

            return this.ProcessStatus;
        }

        /// <summary>
        /// Méthode permettant de supprimer des packages de leurs emplacements.
        /// </summary>
        /// <param name="backups">Backups à supprimer.</param>
        /// <param name="br">Permet de récupérer les messages d'erreur ou alerte.</param>
        public virtual void RemoveBackups(IEnumerable<PackageFileInfo> backups, out BusinessResult br)
        {
            this.PackageDataProvider.RemoveBackups(backups, out br);
        }

        /// <summary>
        /// Méthode permettant de lister les packages disponibles dans un emplacement.
        /// </summary>
        /// <param name="location">L'emplacement sur lequel s'effectue les recherches.</param>
        /// <param name="packageFilter">Filtre à appliquer sur le résultat récupéré.</param>
        /// <param name="recursiveSearch">Indique si la recherche porte aussi sur les sous-répertoires.</param>
        /// <param name="br">Permet de récupérer les messages d'erreur ou alerte.</param>
        /// <returns>Retourne une liste de packages.</returns>
        public PackageFileInfoCollection ResearchBackupsFrom(BackupLocation location, PackageFilter packageFilter, bool recursiveSearch, out BusinessResult br)
        {
            return this.ResearchMatchBackupsFrom(location, packageFilter, recursiveSearch, string.Empty, out br);
        }

        /// <summary>
        /// Méthode permettant de lister les packages d'un emplacement correspondant à un nom de fichier.
        /// </summary>
        /// <param name="location">L'emplacement sur lequel s'effectue les recherches.</param>
        /// <param name="packageFilter">Filtre à appliquer sur le résultat récupéré.</param>
        /// <param name="recursiveSearch">Indique si la recherche porte aussi sur les sous-répertoires.</param>
        /// <param name="fileName">Nom de fichier recherché.</param>
        /// <param name="br">Permet de récupérer les messages d'erreur ou alerte.</param>
        /// <returns>Retourne une liste de packages.</returns>
        public PackageFileInfoCollection ResearchMatchBackupsFrom(BackupLocation location, PackageFilter packageFilter, bool recursiveSearch, string fileName, out BusinessResult br)
        {
            var result = new PackageFileInfoCollection();

            // The provider's current filter is saved and written back in the finally block. The
            // override chosen below therefore applies only to this search, even if GetEntities
            // throws.
            var tempPackageFilter = this.PackageDataProvider.PackageFilter;
            br = new BusinessResult();

            if (packageFilter != null)
            {
                this.PackageDataProvider.PackageFilter = packageFilter;
            }
            else
            {
                this.PackageDataProvider.PackageFilter = this.PackageFilter;
            }

            try
            {
                // An empty fileName, as passed by ResearchBackupsFrom, goes into MatchFileName
                // unchanged. A null result from the provider yields an empty collection rather
                // than null.
                var resultResearch = this.PackageDataProvider.GetEntities(new BackupLocationQuery { Location = location, RecursiveSearch = recursiveSearch, MatchFileName = fileName }, out br);

                if (resultResearch != null)
                {
                    foreach (var item in resultResearch)
                    {
                      result.Add(item);
                    }
                }
            }
            finally
            {
                this.PackageDataProvider.PackageFilter = tempPackageFilter;
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant d'obtenir un package à partir de son ID.
        /// </summary>
        /// <param name="id">ID du package concerné.</param>
        /// <param name="br">Permet de récupérer les messages d'erreur ou alerte.</param>
        /// <returns>Retourne un package.</returns>
        public PackageFileInfo GetBackupById(Guid id, out BusinessResult br)
        {
            br = new BusinessResult();
            var result = this.PackageDataProvider.KeyToEntity(id);

            // A missing package is reported as a Major NoSuchPackage violation, and null is still
            // returned.
            if (result == null)
            {
                br.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.NoSuchPackageError");
            }

            return result;
        }

        /// <summary>
        /// Restauration du package en base avec les données source.
        /// </summary>
        /// <param name="restArgs">Arguments d'entrées pour restaurer.</param>
        /// <param name="processMonitor">Permet de lancer le processus long.</param>
        /// <param name="br">Résultat métier.</param>
        public void Restore(RestoreArgs restArgs, IBackupProcessMonitor processMonitor, out BusinessResult br)
        {
            br = new BusinessResult();

            // These null checks guard the later reads of BackupFileInfo.Location.LocationKind. A
            // missing monitor is also an exception, not a violation.
            if (restArgs == null || restArgs.BackupFileInfo == null || restArgs.BackupFileInfo.Location == null)
            {
                throw new PackageException("All informations to restore the database were not given.");
            }

            if (processMonitor == null)
            {
                throw new PackageException("The monitor wasn't given.");
            }
            
            Guid idProcess = Guid.NewGuid();
            
            this.InternalCreateRestoreProcess(idProcess, restArgs, out br);

            // Only a DataBaseControlError stops the restore here. Other violations from the
            // process creation are kept in br and checked after the transfer step.
            if (br.HasViolations(BusinessErrorKinds.BackupServices.DataBaseControlError))
            {
                return;
            }

            // For a restore into a new domain, the process-creation result is discarded entirely,
            // so its non-blocking violations never reach the caller. RequestStateRestore drops the
            // polling results in the same case.
            if (restArgs.RestoreNewDomain)
            {
                br = new BusinessResult();
            }

            restArgs.IdProcess = idProcess;

            var context = new BackupContextMonitor(restArgs);

            // A file on the client machine must first be uploaded to the server in the background,
            // and the worker sets TransfertActivity once the upload is done. A file already in a
            // server-visible location is marked ready immediately, so the first qualifying poll
            // starts the restore.
            if (context.RestArgs.BackupFileInfo.Location.LocationKind == BackupLocationKind.LocalComputer)
            {
                this.TransfertBackupFromLocalAsync(idProcess, context, br);
            }
            else
            {
                context.RestArgs.TransfertActivity = true;
            }

            // The upload runs asynchronously and reports its errors into context.BusinessResult,
            // not into br. This check therefore only sees the earlier results.
            if (!br.IsSuccess)
            {
                return;
            }

            try
            {
                processMonitor.RequestCancel += this.ProcessMonitor_RequestCancel;
                // RequestStateRestore fires the one-way Restore call once TransfertActivity is
                // true and then clears it, so the restore starts only after the upload has
                // finished.
                processMonitor.RequestState += this.ProcessMonitor_RequestStateRestore;

                var status = processMonitor.Launch(context);

                if (status != null)
                {
                    switch (status.State)
                    {
                        case WorkStateProcessus.Cancel:
                            // The generic canceled message is added only when the result has no
                            // Minor violation yet, so an existing cancel message is not
                            // duplicated.
                            if (context.BusinessResult.IsSuccess && !context.BusinessResult.HasViolations(BusinessViolationLevel.Minor))
                            {
                                context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Minor, ResourceTypes.Resource, "Backup.Common.CanceledRestoreBackup");
                            }

                            break;
                        case WorkStateProcessus.Error:
                            if (context.BusinessResult.IsSuccess)
                            {
                                context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.ProcessDetailsRestoreInError");
                            }

                            break;

                        case WorkStateProcessus.Waiting:
                        case WorkStateProcessus.Launch:
                            // LastRequest is set by ProcessMonitor_RequestCancel after a
                            // successful cancel. An unfinished state is then read as a cancel
                            // instead of throwing.
                            if (status.LastRequest)
                            {
                                status.State = WorkStateProcessus.Cancel;
                            }
                            else
                            {
                               throw new PackageException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProgressRestoreNoTerminated", CultureInfo.CurrentUICulture));
                            }

                            break;

                        case WorkStateProcessus.Finish:
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    if (context.BusinessResult.IsSuccess)
                    {
                        context.BusinessResult.Violations.Add(BusinessErrorKinds.Empty, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.ProgressRestoreNoTerminated");
                    }
                }

                // The context result holds violations from the polling handlers and the upload
                // worker. Merging it here is what makes them visible through br.
                br.Merge(context.BusinessResult);
            }
            finally
            {
                if (br.IsSuccess)
                {
                    // on vide le cache des emplacements pour réobtenir l'estimation du disque serveur maintenant que le package a sûrement étée restauré
                    this.LocationDataProvider.ClearCache();
                }
            }
        }

        /// <summary>
        /// Informe l'utilisateur des periphiques inutilisable lors de la recherche d'espace disponible.
        /// </summary>
        public EventHandler<BackupLocationEventArgs> UseLessLocation
        {
            get
            {
                // Plain accessor. The handler is only passed to the location provider by
                // GetAvailableSpace, and only when that provider has no handler yet.
                return this._useLessLocation;
            }

            set
            {
                this._useLessLocation = value;
            }
        }

        /// <summary>
        /// Méthode permettant d'obtenir l'espace disponible sur un emplacement.
        /// </summary>
        /// <param name="location">L'emplacement concerné.</param>
        /// <param name="br">Permet de récupérer les messages d'erreur ou alerte.</param>
        /// <returns>L'espace disponible en octet (-1 en cas d'erreur).</returns>
        public virtual long GetAvailableSpace(BackupLocation location, out BusinessResult br)
        {
            // The handler is attached only when the provider has none, which keeps repeated calls
            // on the same provider from adding it more than once.
            if (this.LocationDataProvider.UseLessLocation == null && this.UseLessLocation != null)
            {
                this.LocationDataProvider.UseLessLocation += this.UseLessLocation;
            }

            return this.LocationDataProvider.GetFreeSpace(location, out br);
        }

        /// <summary>
        /// Contrôle avant le début du processus sur l'espace libre dans les workparts.
        /// </summary>
        /// <param name="description">Description of package.</param>
        /// <param name="br">Business result</param>
        /// <returns>True : Espace suffisant pour le process</returns>
        public virtual bool ControlFreeSpaceForWorking(ContainerRootDescription description, out BusinessResult br)
        {
            br = new BusinessResult();

            var resultControl = this.ServiceInstance.ControlFreeSpaceForWorking(description);

            if (!resultControl.IsSuccess)
            {
                br.Merge(resultControl);
            }

            // Value is returned even when the service call failed, so callers should check br as
            // well as the boolean.
            return resultControl.Value;
        }

        /// <summary>
        /// Méthode pour faire le transfert de façon asynchrone.
        /// </summary>
        /// <param name="idProcess">ID du processus serveur.</param>
        /// <param name="context">Contexte du processus monitor.</param>
        /// <param name="br">Résultat métier.</param>
        protected virtual void TransfertBackupFromLocalAsync(Guid idProcess, BackupContextMonitor context, BusinessResult br)
        {
            // The id and the context travel to the worker as a two-element object array, in that
            // order, and TransfertWorkerFromLocalDoWork unpacks them by position.
            var transfertFromLocalWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            transfertFromLocalWorker.DoWork += new DoWorkEventHandler(this.TransfertWorkerFromLocalDoWork);
            transfertFromLocalWorker.RunWorkerAsync(new object[] { idProcess, context });
        }

        /// <summary>
        /// Méthode pour gérer le BG du transfert.
        /// </summary>
        /// <param name="sender">Sender initiateur.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void TransfertWorkerFromLocalDoWork(object sender, DoWorkEventArgs e)
        {
            // An argument that is not a two-element array is ignored, with no violation recorded
            // and no result set.
            var tabObject = e.Argument as object[];
            if (tabObject != null && tabObject.Length == 2)
            {
                Guid? idProcess = null;
                BackupContextMonitor context = null;

                if (tabObject[0] is Guid)
                {
                    idProcess = (Guid)tabObject[0];
                }

                if (tabObject[1] is BackupContextMonitor)
                {
                    context = tabObject[1] as BackupContextMonitor;
                }

                try
                {
                    // TransfertActivity is set only after the upload returns. The restore polling
                    // handler waits for this flag before calling Restore on the server.
                    context.RestArgs.UploadBackupLocation = this.TransfertBackupFromLocal(idProcess.Value, context.RestArgs, context.BusinessResult);
                    context.RestArgs.TransfertActivity = true;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("TransfertWorkerFromLocalDoWork error on 'TransfertBackupFromLocal':", TraceLevel.Warning);
                    Trace.Write(ex.Message, TraceLevel.Warning);
                    // Any exception from the upload becomes a Major WorkSpaceServeurError
                    // violation on the shared context, and Restore merges it after Launch returns.
                    context.BusinessResult.Violations.Add(
                        BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                        BusinessViolationLevel.Major,
                        ResourceTypes.Resource,
                        "Backup.ServerErrors.DefaultBackupError",
                        ex.Message);
                }

                e.Result = e.Argument;
            }
        }

        /// <summary>
        /// Methode pour deplacer la source de sauvegarde depuis le poste client vers le poste serveur.
        /// </summary>
        /// <param name="idProcess">Guid identifiant le processus.</param>
        /// <param name="restArgs">Restauration context.</param>
        /// <param name="br">Résultat métier.</param>
        /// <returns>Emplacement du fichier sur le serveur.</returns>
        protected virtual BackupLocation TransfertBackupFromLocal(Guid idProcess, RestoreArgs restArgs, BusinessResult br)
        {
            // This runs on a background thread, so the main singleton's configuration is applied
            // here explicitly before the services are used.
            ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
            BackupLocation storedBackupLocation = null;
            string fileName = Path.GetFileName(restArgs.BackupFileInfo.FileName);

            Trace.WriteLine("Lancement du transfert du .svgx vers le serveur", TraceLevel.Warning);
            try
            {
                // Si possible, on passe par l'utilisation des disques en local sur le serveur
                if (this.UseLocalData)
                {
                    // With a local configuration the file is copied into the workspace directory
                    // for this process id. An existing file of the same name is deleted first, and
                    // Copy is also allowed to overwrite.
                    var destinationPathName = Path.Combine(WorkSpaceManager.GetBackupWorkPath(idProcess.ToString()), fileName);

                    if (File.Exists(destinationPathName))
                    {
                        File.Delete(destinationPathName);
                    }

                    // The returned location is a Path location labelled with the localized server
                    // label and this machine's name. It points at the workspace directory that now
                    // holds the copy.
                    File.Copy(restArgs.BackupFileInfo.FileName, destinationPathName, true);
                    storedBackupLocation = new BackupLocation(
                        Guid.NewGuid(),
                        BackupLocationKind.Path,
                        new BackupLocationDescriptionPath(
                            FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelServerLocation", CultureInfo.CurrentUICulture),
                            Environment.MachineName,
                            Path.GetDirectoryName(destinationPathName)));
                }
                else
                {
                    // Otherwise the open file stream and its full length are sent to the streaming
                    // service. The stream stays open only for the duration of that call, and the
                    // server replies with the location where it stored the file.
                    var requestParameters = new RequestTransfertFromLocalParameters();
                    requestParameters.FileName = fileName;
                    requestParameters.IdProcess = idProcess;
                    requestParameters.ContextConnection = restArgs.ContextConnection;

                    ResponseTransfertFromLocalParameters responseParameters = null;
                    using (var fileStream = new FileStream(restArgs.BackupFileInfo.FileName, FileMode.Open, FileAccess.Read))
                    {
                        requestParameters.CompleteLength = fileStream.Length;
                        requestParameters.InStream = fileStream;
                        responseParameters = this.ServiceInstanceTransfert.TransfertBackupFromLocal(requestParameters);
                    }

                    storedBackupLocation = responseParameters.StoredBackupLocation;
                }
            }
            finally
            {
                // Clearing the status here means the next poll asks the server again instead of
                // returning a stale storage status.
                this.ProcessStatus = null;
            }

            return storedBackupLocation;
        }

        /// <summary>
        /// Méthode pour faire le transfert de façon asynchrone.
        /// </summary>
        /// <param name="idProcess">ID du processus serveur.</param>
        /// <param name="context">Contexte du processus monitor.</param>
        /// <param name="br">Résultat métier.</param>
        protected virtual void TransfertBackupToLocalAsync(Guid idProcess, BackupContextMonitor context, BusinessResult br)
        {
            var transfertWorker = new BackgroundWorker();
            transfertWorker.WorkerReportsProgress = true;
            transfertWorker.WorkerSupportsCancellation = true;
            transfertWorker.DoWork += new DoWorkEventHandler(this.TransfertWorkerToLocalDoWork);
            // Same two-element argument layout as the upload worker. TransfertWorkerToLocalDoWork
            // reads the generation arguments from the context.
            transfertWorker.RunWorkerAsync(new object[] { idProcess, context });
        }

        /// <summary>
        /// Méthode pour gérer le BG du transfert.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void TransfertWorkerToLocalDoWork(object sender, DoWorkEventArgs e)
        {
            var tabObject = e.Argument as object[];
            if (tabObject != null && tabObject.Length == 2)
            {
                Guid? idProcess = null;
                BackupContextMonitor context = null;

                if (tabObject[0] is Guid)
                {
                    idProcess = (Guid)tabObject[0];
                }

                if (tabObject[1] is BackupContextMonitor)
                {
                    context = tabObject[1] as BackupContextMonitor;
                }

                try
                {
                    // Exceptions from the download, including the PackageException thrown for a
                    // missing destination, are caught below and recorded on the context result
                    // that Generate merges.
                    this.TransfertBackupToLocal(idProcess.Value, context.GenArgs, context.BusinessResult);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("TransfertWorkerToLocalDoWork error on 'TransfertBackupToLocal':", TraceLevel.Warning);
                    Trace.Write(ex.Message, TraceLevel.Warning);
                    context.BusinessResult.Violations.Add(
                        BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                        BusinessViolationLevel.Major,
                        ResourceTypes.Resource,
                        "Backup.ServerErrors.DefaultBackupError",
                        ex.Message);
                }

                e.Result = e.Argument;
            }
        }

        /// <summary>
        /// Méthode pour déplacer la source de sauvegarde depuis le poste serveur.
        /// </summary>
        /// <param name="idProcess">Guid identifiant le processus.</param>
        /// <param name="genArgs">Generation context.</param>
        /// <param name="br">Résultat métier.</param>
        /// <remarks>IOException non contrôlable, catch exception volontaire.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected virtual void TransfertBackupToLocal(Guid idProcess, GenerateArgs genArgs, BusinessResult br)
        {
            // Applies the main configuration on this background thread before any service call, as
            // in TransfertBackupFromLocal.
            ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();

            // The name the server writes the package under: the workspace path for the process id,
            // combined with "<id>.svgx".
            var sourcePathName = Path.Combine(WorkSpaceManager.GetBackupWorkPath(idProcess.ToString()), idProcess + ".svgx");

            // Only a destination described by a non-empty path can be handled, so any other
            // description type throws.
            if (genArgs == null || genArgs.LocationToStoreBackup == null)
            {
                throw new PackageException("The destination's location is void.");
            }
            
            var backupLocationDescription = genArgs.LocationToStoreBackup.LocationDescription as BackupLocationDescriptionPath;
            if (backupLocationDescription == null || string.IsNullOrEmpty(backupLocationDescription.Path))
            {
                throw new PackageException("The destination's path is void.");
            }

            //// On récupère le retour sur le controle du lecteur, le mieux pour controler l'accès, etc.
            WorkSpaceManager.CheckAndAdjustLocalPath(backupLocationDescription.Path, br);

            if (!br.IsSuccess)
            {
                return;
            }
            // Free space is measured before the download. The check after the transfer compares
            // this figure with the size of the downloaded file.
            var freeSpaceOnDest = WorkSpaceManager.GetFreeSpace(genArgs.LocationToStoreBackup, br);
            if (!br.IsSuccess)
            {
                return;
            }

            // If the package already exists at the server path, its FileInfo decides below whether
            // the download can be skipped. Failures to build the FileInfo are only traced, which
            // leaves it null and forces the download.
            FileInfo destinationToCompare = null;
            try
            {
                if (File.Exists(sourcePathName))
                {
                    destinationToCompare = new FileInfo(sourcePathName);
                }
            }
            catch (ArgumentNullException e)
            {
                Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                Trace.Write(e.Message, TraceLevel.Warning);
            }
            catch (ArgumentException e)
            {
                Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                Trace.Write(e.Message, TraceLevel.Warning);
            }
            catch (System.Security.SecurityException e)
            {
                Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                Trace.Write(e.Message, TraceLevel.Warning);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                Trace.Write(e.Message, TraceLevel.Warning);
            }
            catch (PathTooLongException e)
            {
                Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                Trace.Write(e.Message, TraceLevel.Warning);
            }
            catch (NotSupportedException e)
            {
                Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                Trace.Write(e.Message, TraceLevel.Warning);
            }

            Trace.WriteLine("Lancement du transfert du .svgx depuis le serveur", TraceLevel.Warning);

            try
            {
                // The download is skipped only when that file exists and its creation day-of-year
                // equals today's. In every other case the package is fetched into a subdirectory.
                if (destinationToCompare == null || destinationToCompare.CreationTime.DayOfYear != DateTime.Now.DayOfYear)
                {
                    // On enlève le .svgx car c'est un répertoire
                    sourcePathName = sourcePathName.Substring(0, sourcePathName.Length - 5);

                    // On crée le répertoire, sinon le package ne pourra pas être stocké dedans, car l'exception n'est pas récupérée !
                    if (!Directory.Exists(sourcePathName))
                    {
                        Directory.CreateDirectory(sourcePathName);
                    }

                    // Worked path: with workspace path W and id G, the name starts as W\G.svgx,
                    // trimming 5 characters gives the directory W\G, and the file becomes
                    // W\G\G.svgx.
                    sourcePathName = Path.Combine(sourcePathName, idProcess + ".svgx");

                    try
                    {
                        var requestParameters = new RequestTransfertToLocalParameters();
                        requestParameters.IdProcess = idProcess;
                        // FileMode.Create truncates any earlier download at the same path. The
                        // response stream is copied in only when the server reports success;
                        // otherwise its violations are merged into br.
                        using (var fileStream = new FileStream(sourcePathName, FileMode.Create, FileAccess.ReadWrite))
                        {
                            var responseParameters = this.ServiceInstanceTransfert.TransfertBackupToLocal(requestParameters);
                            if (responseParameters.Br.IsSuccess)
                            {
                                StreamHelper.CopyStream(responseParameters.Stream, fileStream);
                            }
                            else
                            {
                                br.Merge(responseParameters.Br);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("TransfertBackupToLocal error on 'ServiceInstanceTransfert':", TraceLevel.Warning);
                        Trace.Write(e.Message, TraceLevel.Warning);
                        br.Violations.Add(
                            BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                            BusinessViolationLevel.Major,
                            ResourceTypes.Resource,
                            "Backup.ServerErrors.DefaultBackupError",
                            e.Message);
                    }

                    // A failed download returns before the free-space check and the storage step.
                    // Because the finally block still clears ProcessStatus, polling resumes
                    // querying the server.
                    if (!br.IsSuccess)
                    {
                        return;
                    }

                    // Reloads the FileInfo from the downloaded file so that the free-space check
                    // below uses the actual downloaded size.
                    try
                    {
                        if (File.Exists(sourcePathName))
                        {
                            destinationToCompare = new FileInfo(sourcePathName);
                        }
                    }
                    catch (ArgumentNullException e)
                    {
                        Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                        Trace.Write(e.Message, TraceLevel.Warning);
                    }
                    catch (ArgumentException e)
                    {
                        Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                        Trace.Write(e.Message, TraceLevel.Warning);
                    }
                    catch (System.Security.SecurityException e)
                    {
                        Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                        Trace.Write(e.Message, TraceLevel.Warning);
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                        Trace.Write(e.Message, TraceLevel.Warning);
                    }
                    catch (PathTooLongException e)
                    {
                        Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                        Trace.Write(e.Message, TraceLevel.Warning);
                    }
                    catch (NotSupportedException e)
                    {
                        Trace.WriteLine("TransfertBackupToLocal error on 'FileInfo':", TraceLevel.Warning);
                        Trace.Write(e.Message, TraceLevel.Warning);
                    }
                }

                Trace.WriteLine("Transfert du .svgx depuis le serveur terminé", TraceLevel.Warning);

                // Example: 500 MB free measured earlier and a 700 MB package gives a Major
                // StoreToFinallyLocationFreeSpaceError, and the storage step below is then
                // skipped.
                if (destinationToCompare != null && freeSpaceOnDest < destinationToCompare.Length)
                {
                    br.Violations.Add(
                        BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                        BusinessViolationLevel.Major,
                        ResourceTypes.Resource,
                        "Backup.Common.StoreToFinallyLocationFreeSpaceError");
                }
            }
            finally
            {
                this.ProcessStatus = null;
            }

            // Storage step: rebuild a PackageFileInfo from the downloaded file and hand it to
            // BackupLocationManager to copy to the final destination.
            if (br.IsSuccess)
            {
                //// StoreToFinallyLocation
                PackageFileInfo newBackup = null;
                try
                {
                    // A readable description replaces the one in genArgs. When null is returned,
                    // the previous description is kept in genArgs, but the new PackageFileInfo
                    // still receives null.
                    ContainerRootDescription containerDescription = ContainerRootHelper.LoadDescriptionFromPackage(sourcePathName);

                    if (containerDescription != null)
                    {
                        genArgs.ContainerRootDescription = containerDescription;
                    }

                    // The source is described as a LocalComputer location with machine name "."
                    // and the directory of the downloaded file.
                    var locationDescription = new BackupLocationDescriptionPath(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelServerLocation", CultureInfo.CurrentUICulture), ".", Path.GetDirectoryName(sourcePathName));

                    newBackup = new PackageFileInfo(containerDescription, new BackupLocation(Guid.NewGuid(), BackupLocationKind.LocalComputer, locationDescription), sourcePathName);
                }
                catch (SystemException e)
                {
                    Trace.WriteLine("TransfertBackupToLocal error on 'LoadDescriptionFromPackage':", TraceLevel.Warning);
                    Trace.Write(e.Message, TraceLevel.Warning);
                    br.Violations.Add(
                        BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                        BusinessViolationLevel.Major,
                        ResourceTypes.Resource,
                        "Backup.ServerErrors.DefaultBackupError",
                        e.Message);
                }

                if (!br.IsSuccess)
                {
                    return;
                }

                // Storing publishes progress into ProcessStatus, so polls return it during the
                // copy. Stored and StoringError delete the server workspace and clear
                // ProcessStatus so that polling goes back to the server.
                var manager = new BackupLocationManager();
                manager.Stored += this.BackupLocationManager_Stored;
                manager.Storing += this.BackupLocationManager_Storing;
                manager.StoringError += this.BackupLocationManagerStoringError;

                try
                {
                    // Only a BackupLocationException becomes a BackupStoredError violation here.
                    // Any other exception reaches the worker's general catch.
                    manager.Store(newBackup, genArgs.LocationToStoreBackup);
                }
                catch (BackupLocationException e)
                {
                    br.Violations.Add(
                        BusinessErrorKinds.BackupServices.BackupStoredError,
                        BusinessViolationLevel.Major,
                        ResourceTypes.Resource,
                        "Backup.ServerErrors.GenerateStoredPackageError",
                        e.Message);
                }
            }
        }

        /// <summary>
        /// Invalide les packages mis en cache pour un location
        /// </summary>
        /// <param name="location">Location dont on veut invalider le cache</param>
        public virtual void InvalidatePackageCacheForThisLocation(BackupLocation location)
        {
            // Clears the cached results for the two file-name-free query variants of this
            // location, recursive and non-recursive.
            this.PackageDataProvider.ClearCacheByQuery(new BackupLocationQuery { Location = location, RecursiveSearch = false });
            this.PackageDataProvider.ClearCacheByQuery(new BackupLocationQuery { Location = location, RecursiveSearch = true });
        }
        #endregion

        #region Protected

        /// <summary>
        /// Gestion des événements après la fin du traitement pour le stockage de façon asynchrone.
        /// </summary>
        /// <param name="sender">Lanceur d'événement.</param>
        /// <param name="e">Arguments de stockages.</param>
        protected virtual void BackupLocationManager_Stored(object sender, BackupLocationStoredEventArgs e)
        {
            // On success for a LocalComputer destination, the package description is reloaded from
            // the stored file. In every other case the storage result's violations are only
            // written to the trace.
            if (e.BR.IsSuccess && e.PackageFileInfo.Location.LocationKind == BackupLocationKind.LocalComputer)
            {
                e.PackageFileInfo.ContainerRootDescription = ContainerRootHelper.LoadDescriptionFromPackage(e.PackageFileInfo.FileName);
            }
            else
            {
                AddResultToLog(e.BR);
            }

            // Un fois copié on supprime le backup généré en local sur le serveur                            
            try
            {
                // The directory removed is the workspace path keyed by the package's Id. Delete
                // failures caused by path length, IO or access rights are logged and do not stop
                // the handler.
                DirectoryHelper.Delete(WorkSpaceManager.GetBackupWorkPath(e.PackageFileInfo.Id.ToString()), true);
            }
            catch (PathTooLongException ex)
            {
                AddExceptToLog(ex);
            }
            catch (IOException ex)
            {
                AddExceptToLog(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                AddExceptToLog(ex);
            }

            // Ends the storage phase, so the next status request goes back to the server.
            this.ProcessStatus = null;
        }

        /// <summary>
        /// Gestion des événements avant le stockage.
        /// </summary>
        /// <param name="sender">Lanceur d'événement.</param>
        /// <param name="e">Arguments avant stockage.</param>
        private void BackupLocationManager_Storing(object sender, BackupLocationStoringEventArgs e)
        {
            // A status is published only while the storage result is successful and the event
            // carries one. Once set, the polling methods return it without calling the server.
            if (e.BR.IsSuccess && e.ProcessStatus != null)
            {
                this.ProcessStatus = e.ProcessStatus;
            }
        }

        /// <summary>
        /// Gestion d'erreurs de sauvegarde.
        /// </summary>
        /// <param name="sender">Lanceur d'évenement.</param>
        /// <param name="e">Arguments pour les erreurs.</param>
        protected virtual void BackupLocationManagerStoringError(object sender, BackupLocationErrorEventArgs e)
        {
            //// On supprime le backup généré en local sur le serveur

            try
            {
                // Same cleanup as BackupLocationManager_Stored: the workspace directory is
                // deleted, and failures of the three listed kinds are logged.
                DirectoryHelper.Delete(WorkSpaceManager.GetBackupWorkPath(e.PackageFileInfo.Id.ToString()), true);
            }
            catch (PathTooLongException ex)
            {
                AddExceptToLog(ex);
            }
            catch (IOException ex)
            {
                AddExceptToLog(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                AddExceptToLog(ex);
            }

            // Clearing the status after a storage error lets polling observe the server state
            // again.
            this.ProcessStatus = null;
        }

        /// <summary>
        /// Méthode permettant de vérifier l'existence d'une sauvegarde sur le poste local.
        /// </summary>
        /// <param name="backup">Sauvegarde à vérifier.</param>
        /// <param name="br">BusinessResult.</param>
        /// <returns>True s'il existe.</returns>
        public virtual bool DoesLocalBackupExists(PackageFileInfo backup, out BusinessResult br)
        {
            br = new BusinessResult();

            // Null inputs return false without any violation. Locations other than LocalComputer
            // are reported as existing without any check.
            if (backup == null || backup.Location == null)
            {
                return false;
            }

            if (backup.Location.LocationKind == BackupLocationKind.LocalComputer)
            {
                BackupLocationDescriptionPath backupLocationDescription = backup.Location.LocationDescription as BackupLocationDescriptionPath;
                if (backupLocationDescription == null)
                {
                    return false;
                }

                // The adjusted path is used for everything that follows. Read access is checked
                // only when the adjustment succeeded, and a failure of either check returns false.
                var path = WorkSpaceManager.CheckAndAdjustLocalPath(backupLocationDescription.Path, br);

                if (br.IsSuccess)
                {
                    WorkSpaceManager.ControlState(new BackupLocation(Guid.Empty, BackupLocationKind.LocalComputer, new BackupLocationDescriptionPath(string.Empty, string.Empty, path)), FileAccess.Read, br);
                }

                if (!br.IsSuccess)
                {
                    return false;
                }

                string possibleBackupPathName = Path.Combine(path, backup.FileName);
                // The root decides whether the path is on a listed drive. For example,
                // "E:\backups" has the root "E:\", which matches a drive, while a UNC path has the
                // root "\\server\share", which matches no drive name.
                var rootPath = Path.GetPathRoot(path);

                // When no drive name starts with the root, the drive-readiness and removable-media
                // logic is skipped and plain file existence decides the result.
                if (DriveInfo.GetDrives().Count(drive => drive.Name.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase)) > 0)
                {
                    var destinationDrive = new DriveInfo(rootPath);
                    // On a ready drive, a missing file on a burnable medium adds a
                    // ChangeRemovableMedium violation. On another drive a missing file simply
                    // falls through to false.
                    if (destinationDrive.IsReady)
                    {
                        if (File.Exists(possibleBackupPathName))
                        {
                            return true;
                        }
                        else if (BurningManager.Burning != null && BurningManager.Burning.IsBurnableMedia(rootPath))
                        {
                            br.Violations.Add(BusinessErrorKinds.BackupServices.ChangeRemovableMediumError, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.ChangeRemovableMedium");
                        }
                    }
                    else
                    {
                        // A drive that is not ready yields a violation: change medium for burnable
                        // media, unsupported drive otherwise. The method then returns false.
                        if (BurningManager.Burning != null && BurningManager.Burning.IsBurnableMedia(rootPath))
                        {
                            br.Violations.Add(BusinessErrorKinds.BackupServices.ChangeRemovableMediumError, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.ChangeRemovableMedium");
                        }
                        else
                        {
                            br.Violations.Add(BusinessErrorKinds.BackupServices.WorkingOnDriveNoSupportError, BusinessViolationLevel.Major, ResourceTypes.Resource, "Backup.Common.WorkingOnDriveNoSupport");
                        }
                    }
                }
                else
                {
                    return File.Exists(possibleBackupPathName);
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gestion des événements pour l'annulation d'un traitement.
        /// </summary>
        /// <param name="sender">Lanceur d'événement.</param>
        /// <param name="e">Status du processus.</param>
        protected virtual void ProcessMonitor_RequestCancel(object sender, ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor> e)
        {
            // Without a current status there is no process id to cancel, so only a Major violation
            // is recorded.
            if (e.CurrentValue != null)
            {
                BusinessResult br = null;
                this.CancelProcess(e.CurrentValue.IdProcess, out br);

                e.Context.BusinessResult.Merge(br);

                if (br.IsSuccess)
                {
                    // LastRequest marks the cancel as sent. The state handlers then stop starting
                    // new work, and Restore treats a still-running state as cancelled.
                    e.CurrentValue.LastRequest = true;
                }
            }
            else
            {
                e.Context.BusinessResult.Violations.Add(
                    BusinessErrorKinds.Empty,
                    BusinessViolationLevel.Major,
                    ResourceTypes.Resource,
                    "Backup.Common.NoProcessStatusIdError");
            }
        }

        /// <summary>
        /// Mise à jour des status du processus monitor, et récupération des status du process serveur en colcue.
        /// </summary>
        /// <param name="sender">Lanceur d'événement.</param>
        /// <param name="e">Status du processus.</param>
        protected virtual void ProcessMonitor_RequestStateGenerate(object sender, ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor> e)
        {
            BusinessResult br = null;

            if (e.CurrentValue != null)
            {
                // Replaces the monitor's current value with the polled status, which may be null
                // after repeated timeouts.
                e.CurrentValue = this.GetGenerateProcessStatus(e.CurrentValue.IdProcess, out br);

                e.Context.BusinessResult.Merge(br);
            }
            else
            {
                e.Context.BusinessResult.Violations.Add(
                    BusinessErrorKinds.Empty,
                    BusinessViolationLevel.Major,
                    ResourceTypes.Resource,
                    "Backup.Common.NoProcessStatusIdError");
            }

            if (e.Context == null)
            {
                throw new PackageException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.NoProcessStatusGenContextError", CultureInfo.CurrentUICulture));
            }

            // The download starts only once, after a successful Finish for a LocalComputer
            // destination. TransfertActivity is set before the worker starts, so later polls do
            // not start a second download.
            if (e.Context.BusinessResult.IsSuccess && e.CurrentValue != null && e.CurrentValue.State == WorkStateProcessus.Finish && !e.CurrentValue.LastRequest && e.Context.GenArgs.LocationToStoreBackup.LocationKind == BackupLocationKind.LocalComputer && !e.Context.GenArgs.TransfertActivity)
            {
                e.Context.GenArgs.TransfertActivity = true;
                this.TransfertBackupToLocalAsync(e.CurrentValue.IdProcess, e.Context, br);
                e.Context.BusinessResult.Merge(br);
            }
        }

        /// <summary>
        /// Mise à jour des status du processus monitor, et récupération des status du process serveur en colcue.
        /// </summary>
        /// <param name="sender">Lanceur d'événement.</param>
        /// <param name="e">Status du processus.</param>
        protected virtual void ProcessMonitor_RequestStateRestore(object sender, ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor> e)
        {
            BusinessResult br = null;
            ProcessStatus processStatus = null;
            if (e.CurrentValue != null)
            {
                // A null status from polling keeps the previous current value, so the monitor
                // never loses its process id.
                processStatus = this.GetRestoreProcessStatus(e.CurrentValue.IdProcess, e.Context.RestArgs.ContextConnection, out br);
                if (processStatus != null)
                {
                    e.CurrentValue = processStatus;
                }

                // For a restore into a new domain the polling result is nulled before merging, so
                // polling violations do not reach the context result.
                if (e.Context.RestArgs.RestoreNewDomain)
                {
                    br = null;
                }

                e.Context.BusinessResult.Merge(br);
            }
            else
            {
                e.Context.BusinessResult.Violations.Add(
                    BusinessErrorKinds.Empty,
                    BusinessViolationLevel.Major,
                    ResourceTypes.Resource,
                    "Backup.Common.NoProcessStatusError");
            }

            if (e.Context == null)
            {
                throw new PackageException(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.NoProcessStatusRestContextError", CultureInfo.CurrentUICulture));
            }

            if (e.Context.BusinessResult.IsSuccess && e.CurrentValue != null)
            {
                // Restore on the server is fired when the process is Finish or Waiting, no cancel
                // has been sent, and TransfertActivity is set. Clearing the flag first ensures
                // each completed upload triggers exactly one call.
                if (e.CurrentValue.State == WorkStateProcessus.Finish || e.CurrentValue.State == WorkStateProcessus.Waiting)
                {
                    if (!e.CurrentValue.LastRequest && e.Context.RestArgs.TransfertActivity)
                    {
                        e.Context.RestArgs.TransfertActivity = false;
                        this.ServiceInstanceOneWay.Restore(e.Context.RestArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Methode pour gérer les envois de violations au Trace LOG
        /// </summary>
        /// <param name="br">Messages d'erreur à ajouter au LOG</param>
        public static void AddResultToLog(BusinessResult br)
        {
            // Only failed results are traced, one Error line per violation with its kind and
            // message.
            if (br != null && !br.IsSuccess)
            {
                foreach (BusinessViolation item in br.AllViolations())
                {
                    Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "ViolationError : {0} => {1}", item.ErrorKind, item.Message), TraceLevel.Error);
                }
            }
        }

        /// <summary>
        /// Méthode pour gérer les envois exception au Trace LOG
        /// </summary>
        /// <param name="exception">Message d'exceptions à ajouter au LOG</param>
        public static void AddExceptToLog(Exception exception)
        {
            // Null exceptions are ignored; the trace receives the whole exception object at Error
            // level.
            if (exception != null)
            {
                Trace.Write(exception, TraceLevel.Error);
            }
        }
        #endregion Protected
    }
}
