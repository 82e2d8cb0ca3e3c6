/*
 * Runs backup generation and restore requests as staged jobs and mirrors their progress into a
 * shared process record. Generate and Restore each build a BackupProviderContext and give it to
 * the ContainerProviderManager. They then validate their arguments, which also loads the process
 * record into ProcessStatus, choose a working directory and call the provider. Finally they store,
 * move or delete files and close the record in a finally block. The UpdateProcess helpers reload
 * the record through ProcessStatusAccessor, set State, a Rate from the constants and a localized
 * detail text, write it back and read it again, so each step sees the latest LastRequest flag.
 * Errors travel as violations in a BusinessResult, and ProcessStatus and the provider context are
 * per-instance state that every call overwrites.
 */
namespace Lanlavik.Backup
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Security;
    using System.Text;
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.Package;
    using Lanlavik.Data.Process;
    using Lanlavik.IO;
    using Lanlavik.ServiceModel;
    using Lanlavik.Diagnostics;

    /// <summary>
    /// Gestionnaire de demande de génération de sauvegarde
    /// </summary>
    public class BackupProcessManager
    {
        /// <summary>
        /// Pourcentage pour le début du processus : 0%
        /// </summary>
        public const double RateStarting = 0;

        /// <summary>
        /// Pourcentage pour la recherche d'une ancienne sauvegarde : 1%
        /// </summary>
        public const double RateSearchOldBackup = 0.01;

        /// <summary>
        /// Pourcentage pour la vérification des arguments de la demande : 1,1%
        /// </summary>
        public const double RateControlArgs = 0.011;

        /// <summary>
        /// Pourcentage pour la création du processus : 1,2%
        /// </summary>
        public const double RateCreateWorkingDirectory = 0.012;

        /// <summary>
        /// Pourcentage pour la génération des conteneurs : 20%
        /// </summary>
        public const double RateGenerateContainers = 0.2;

        /// <summary>
        /// Pourcentage pour le serveur de resauvegarde quand il est prêt : 20%
        /// </summary>
        public const double RateBackupOnServerReady = 0.2;

        /// <summary>
        /// Pourcentage si une sauvegarde doit-être retransmit : 30%
        /// </summary>
        public const double RateUploadBackup = 0.3;

        /// <summary>
        /// Pourcentage pour la restauration des conteneurs : 40%
        /// </summary>
        public const double RateRestoreContainers = 0.4;

        /// <summary>
        /// Pourcentage pour la sauvegarde de la sauvegarde avant d'y accéder : 70%
        /// </summary>
        public const double RateUpdateBeforeAcces = 0.7;

        /// <summary>
        /// Pourcentage pour la sauvegarde du processus avant le téléchargement de la sauvegarde : 70%
        /// </summary>
        public const double RateBeforeDownLoad = 0.7; // Idem restaurationPackage

        /// <summary>
        /// Pourcentage pour le téléchargement de la sauvegarde fini : 80%
        /// </summary>
        public const double RateDownloadBackupEnd = 0.8;

        /// <summary>
        /// Pourcentage pour la suppression du processus : 95%
        /// </summary>
        public const double RateDeleteWorkingDirectory = 0.95;

        /// <summary>
        /// Pourcentage de fin de processus : 100%
        /// </summary>
        public const double RateTerminated = 1;

        /// <summary>
        /// Gestionnaire de provider
        /// </summary>
        private ContainerProviderManager _providerManager;

        /// <summary>
        /// Gets or sets évènement lors du stockage de la sauvegarde
        /// </summary>
        public EventHandler<BackupLocationStoredEventArgs> Stored { get; set; }

        /// <summary>
        /// Gets or sets évènement lors du stockage de la sauvegarde
        /// </summary>
        public EventHandler<BackupLocationStoringEventArgs> Storing { get; set; }

        /// <summary>
        /// Gets or sets accesseur de connexion réseau pour les processus en cours d'exécution
        /// </summary>
        public ProcessStatusAccessor ProcessStatusAccessor { get; set; }

        /// <summary>
        /// Gets Accès au processus en cours se restauration
        /// </summary>
        public ProcessStatus ProcessStatus { get; private set; }

        /// <summary>
        /// Générère une sauvegarde depuis les arguments.
        /// </summary>
        /// <param name="args">Arguments de generation</param>
        /// <param name="br">Résultat de la fonction</param>
        /// <returns>Id du process en cours. </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public Guid? Generate(GenerateArgs args, BusinessResult br)
        {
            // Stays null unless the request gets past the argument and working-directory gates.
            // Once the provider step is reached it is set to the root container Id, even if the
            // provider later fails.
            Guid? idProcess = null;
            string tempWorkDirectory = string.Empty;
            // A fresh context per call carries the arguments to the provider and collects its
            // violations in context.BR. Putting it on the shared manager also lets
            // UpdateProcessEndGenerate find the arguments later through ProviderContext when
            // ProcessStatus is null.
            BackupProviderContext context = new BackupProviderContext(args);
            _providerManager.ProviderContext = context;
            // Cleared first so the gates below pass only after StartProcessGenerate, reached
            // through ControlArgs, has loaded this request's own record. Without an accessor it
            // stays null and nothing is generated.
            this.ProcessStatus = null;
            try
            {
                // Validates the request and, as a side effect, loads the process record and marks
                // it Running at rate 0.011. If args or its root description is null it returns
                // before any record is loaded.
                this.ControlArgs(args, br);

                // Vérification des arguments de la demande
                if (br.IsSuccess && this.ProcessStatus != null &&
                    this.ProcessStatus.State == WorkStateProcessus.Running && !this.ProcessStatus.LastRequest)
                {
                    // Création du répertoire de travail temporaire de la sauvegarde à générer
                    tempWorkDirectory = this.CreateWorkingDirectory(null, args.ContainerRootDescription.Id.ToString(), br);

                    // Création des conteneurs à la racine et factorisation dans le fichier de sauvegarde
                    string tempWorkPath = string.Empty;
                    // Same gate again after choosing the working directory.
                    // UpdateProcessCreateWorkingDir reloads the record, so a LastRequest flag that
                    // is now set stops the job here.
                    if (br.IsSuccess && this.ProcessStatus != null &&
                        this.ProcessStatus.State == WorkStateProcessus.Running && !this.ProcessStatus.LastRequest)
                    {
                        // Mise à jour de l'état du process de génération des CONTENEURS
                        this.UpdateProcessGenerateBackupContainers(br);

                        tempWorkPath = string.Empty;
                        
                        // Checked a third time because UpdateProcessGenerateBackupContainers
                        // writes with the main br and reloads the record. A failure it reports, or
                        // a newly set LastRequest, skips both the provider call and its
                        // end-of-containers update.
                        if (br.IsSuccess && this.ProcessStatus != null &&
                            this.ProcessStatus.State == WorkStateProcessus.Running && !this.ProcessStatus.LastRequest)
                        {
                            // Génération proprement dite
                            try
                            {
                                // Mise à jour du process
                                context.LoadProcess += new EventHandler<BackupProviderContextEventArgs>(this.BackupProviderContext_LoadProcess);
                                // Both handlers route the provider's own reads and writes of the
                                // process record through ProcessStatusAccessor. Because the
                                // context is new for each call, these subscriptions do not pile up
                                // across requests.
                                context.UpdateProcess += new EventHandler<BackupProviderContextEventArgs>(this.BackupProviderContext_UpdateProcess);
                                
                                // Générartion proprement dite
                                tempWorkPath = _providerManager.GenerateContainer(args.ContainerRootDescription, tempWorkDirectory);
                                // The provider returns the path of the file it built inside
                                // tempWorkDirectory and reports business errors through
                                // context.BR. Those errors must be merged to reach the caller.
                                br.Merge(context.BR);
                            }
                            catch (PackageException pEx)
                            {
                                // Provider package failures become a GenerateArgsIncorrect
                                // violation carrying only the exception message. Exception types
                                // not caught here leave Generate, with the outer finally still
                                // running its cleanup.
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.GenerateProviderError",
                                    pEx.Message);
                                // The full exception goes to the trace, since the violation above
                                // receives only its message.
                                Trace.Write(pEx, TraceLevel.Error);
                            }
                            catch (ArgumentNullException nEx)
                            {
                                // ArgumentNullException derives from ArgumentException, so this
                                // clause has to stay above the ArgumentException one. Both map to
                                // the ProviderInformationError resource key.
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.ProviderInformationError",
                                    nEx.Message);
                                Trace.Write(nEx, TraceLevel.Error);
                            }
                            catch (ArgumentException aEx)
                            {
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.ProviderInformationError",
                                    aEx.Message);
                                Trace.Write(aEx, TraceLevel.Error);
                            }
                            finally
                            {
                                // Mise à jour de l'état du process de génération des CONTENEURS ... fini
                                this.UpdateProcessEndGenerateBackupContainers(br);
                            }
                        }

                        // Retourne l'id du processus en cours
                        idProcess = args.ContainerRootDescription.Id;
                        // Storing and finalizing happen only when nothing so far has added an
                        // error, including the provider's merged context.BR.
                        if (br.IsSuccess)
                        {
                            // A separate result for the pre-store progress update. A failed record
                            // update does not add to br, but it does send the job to the delete
                            // branch instead of moving the backup.
                            BusinessResult tempBr = new BusinessResult();
                            // Début de l'étape 'Restauration/Accès à l'extérieur'
                            if (args.LocationToStoreBackup.LocationKind == BackupLocationKind.Server)
                            {
                                // Only server destinations get the 0.7 store-to-end-location step.
                                // For other kinds tempBr stays successful, so the move depends on
                                // the record's state alone.
                                this.UpdateProcessStoreToEndDomainLocation(tempBr);
                            }

                            // Finalize
                            if (tempBr.IsSuccess && this.ProcessStatus != null &&
                                this.ProcessStatus.State == WorkStateProcessus.Running && !this.ProcessStatus.LastRequest)
                            {
                                // Renames the built file and, by destination kind, either stores
                                // it on the server or leaves it in place for download. Its errors
                                // go into br and so decide the cleanup in the finally block.
                                this.MoveBackupToFinally(tempWorkPath, args, br);
                            }
                            else
                            {
                                // Reached when the record could not be updated, is no longer
                                // Running, or now has LastRequest set. If finally deletes the same
                                // path again, DeleteWorkingDirectory skips the folder because it
                                // no longer exists.
                                this.DeleteWorkingDirectory(tempWorkDirectory, br);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Keeps the working directory only for a successful Temporary request, where the
                // .svgx file stays for download. Server destinations were already stored, and
                // failures leave nothing to keep. An empty path, as when checks failed early,
                // makes the call a no-op.
                if (!br.IsSuccess || args.LocationToStoreBackup.LocationKind != BackupLocationKind.Temporary)
                {
                    this.DeleteWorkingDirectory(tempWorkDirectory, br);
                }

                // The record is closed on failure, for any non-temporary destination, or when
                // LastRequest is set. A successful temporary request is left open in the
                // WaitingDownload state at rate 0.8 set by MoveBackupToFinally.
                if (!br.IsSuccess ||
                    args.LocationToStoreBackup.LocationKind != BackupLocationKind.Temporary ||
                    (this.ProcessStatus != null && this.ProcessStatus.LastRequest))
                {
                    // Also traces every violation of br through AddResultToLog, so generation
                    // errors reach the log even when the record cannot be updated.
                    this.UpdateProcessEndGenerate(br);
                }

                // Dropped so a later call on this instance does not act on this request's record
                // before its own ControlArgs loads one.
                this.ProcessStatus = null;
            }
            
            // Null when the request never got past its gates; otherwise the root container Id
            // whatever the outcome. Callers must read br to learn whether it succeeded.
            return idProcess;
        }

        /// <summary>
        /// Désarchive (dès) des conteneurs depuis les arguments
        /// </summary>
        /// <param name="args">Arguments de désarciviage</param>
        /// <param name="br">Résultat de la fonction</param>
        /// <returns>L'id du conteneur racine restauré</returns>
        public Guid? Restore(RestoreArgs args, BusinessResult br)
        {
            Guid? idContainer = null;
            string tempWorkDirectory = string.Empty;
            // As in Generate, a new context per call. UpdateProcessEndRestore later uses its
            // RestoreArgs.IdProcess to find or recreate the process record when ProcessStatus is
            // null.
            BackupProviderContext context = new BackupProviderContext(args);
            _providerManager.ProviderContext = context;
            // Reset so that only StartProcessRestore, reached through ControlArgs, supplies the
            // record for this request.
            this.ProcessStatus = null;
            try
            {
                // Unlike Generate, nothing below depends on ProcessStatus. A restore runs with or
                // without an accessor and stops only on violations in br.
                this.ControlArgs(args, br);
               
                // Vérification des arguments de la demande
                if (br.IsSuccess)
                {
                    // Création du répertoire de travail temporaire de la restauration
                    tempWorkDirectory = this.CreateWorkingDirectory(args.UploadBackupLocation, args.IdProcess.ToString(), br);

                    // Récupération de la sauvegarde à restaurer et stockage dans le répertoire de travail temporaire
                    if (br.IsSuccess)
                    {
                        // Full path of the package handed to the provider. It stays empty if the
                        // lookup fails, and then br is no longer successful and the provider is
                        // not called.
                        string backupToRestore = string.Empty;
                        // Chargement du package à restaurer dans le répertoire de travail qui contiendra la 2d sauvegarde
                        try
                        {
                            // Finds the package file at its server location, possibly relocated to
                            // removable media, or in the upload folder. Violations are added when
                            // it cannot be found.
                            backupToRestore = this.GetBackupToRestore(args, tempWorkDirectory, br);
                        }
                        catch (PackageException pEx)
                        {
                            // Lookup exceptions become UploadBackupToRestoreError violations
                            // without tracing here. UpdateProcessEndRestore later writes every
                            // violation to the trace through AddResultToLog.
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                                BusinessViolationLevel.Error,
                                ResourceTypes.Global1,
                                "Backup.ServerErrors.UploadBackupToRestoreError",
                                pEx.Message);
                        }
                        catch (ArgumentNullException nEx)
                        {
                            // The three lookup clauses differ only by exception type.
                            // ArgumentNullException must come before its base ArgumentException.
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                                BusinessViolationLevel.Error,
                                ResourceTypes.Global1,
                                "Backup.ServerErrors.UploadBackupToRestoreError",
                                nEx.Message);
                        }
                        catch (ArgumentException aEx)
                        {
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                                BusinessViolationLevel.Error,
                                ResourceTypes.Global1,
                                "Backup.ServerErrors.UploadBackupToRestoreError",
                                aEx.Message);
                        }

                        // Le zip a téléchargé -> le décompresser
                        if (br.IsSuccess)
                        {
                            #region Update process
                            // Progress to rate 0.4 goes through a throwaway result, so a record
                            // that cannot be updated never blocks the restore itself.
                            BusinessResult tempBr = new BusinessResult();
                            this.UpdateProcessRestoreBackupContainers(tempBr);
                            #endregion

                            // Désarchivage proprement dit
                            try
                            {
                                // l'idProcess est calculé par le provider
                                context.LoadProcess += new EventHandler<BackupProviderContextEventArgs>(this.BackupProviderContext_LoadProcess);
                                // The provider reaches the process record only through these two
                                // handlers, which do nothing when no accessor is set.
                                context.UpdateProcess += new EventHandler<BackupProviderContextEventArgs>(this.BackupProviderContext_UpdateProcess);
                                // Unpacks the containers described by the backup's root
                                // description from the package file located above.
                                _providerManager.RestoreContainer(args.BackupFileInfo.ContainerRootDescription, backupToRestore);
                                // Provider-side business errors arrive in context.BR and, once
                                // merged into br, decide whether the record ends as End or Error.
                                br.Merge(context.BR);
                            }
                            catch (PackageException pEx)
                            {
                                // Restore provider failures share one resource key across all
                                // three exception types and are also traced with the full
                                // exception.
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.RestoreProviderError",
                                    pEx.Message);
                                Trace.Write(pEx, TraceLevel.Error);
                            }
                            catch (ArgumentNullException nEx)
                            {
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.RestoreProviderError",
                                    nEx.Message);
                                Trace.Write(nEx, TraceLevel.Error);
                            }
                            catch (ArgumentException aEx)
                            {
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.RestoreProviderError",
                                    aEx.Message);
                                Trace.Write(aEx, TraceLevel.Error);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Si le téléchargement du package vient de la location distante, il doit-être supprimé.
                if (args != null && args.UploadBackupLocation != null)
                {
                    // Only an upload folder is deleted, since CreateWorkingDirectory returned that
                    // folder as the working directory. Without an upload location the path came
                    // from WorkSpaceManager and is left on disk.
                    this.DeleteWorkingDirectory(tempWorkDirectory, br);
                }

                // Always called, unlike in Generate. It removes process-database error kinds from
                // br, recreates a missing record where it can, sets End or Error at rate 1 and
                // logs the remaining violations.
                this.UpdateProcessEndRestore(br);
                // Cleared so the next call on this instance starts without a stale record.
                this.ProcessStatus = null;
            }

            return idContainer;
        }        

        /// <summary>
        /// Initializes a new instance of the BackupProcessManager class.
        /// </summary>
        /// <param name="registerOfProviders">Registre des providers de restauration.</param>
        public BackupProcessManager(Dictionary<string, string> registerOfProviders)
        {
            // The registry goes straight to ContainerProviderManager. This single manager instance
            // serves every later Generate and Restore call on this object.
            _providerManager = new ContainerProviderManager(registerOfProviders);
            // Without an accessor, generation stops after the argument checks, while restore still
            // runs without progress tracking. Callers set the property after construction.
            ProcessStatusAccessor = null;
            ProcessStatus = null;
        }

        /// <summary>
        /// Contrôle les arguments reçus pour la création de sauvegarde
        /// </summary>
        /// <param name="args">Arguments de generation</param>
        /// <param name="br">Résultat de la fonction</param>
        private void ControlArgs(GenerateArgs args, BusinessResult br)
        {
            // Contrôle de la description du container racine
            if (args == null)
            {
                // Returns right away, because every later check dereferences args.
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.GenerateArgsError",
                    "'args' == null");
                return;
            }

            // Must be checked before StartProcessGenerate, whose process Id comes from this
            // description's Id. That Id must hold a value for the Guid cast.
            if (args.ContainerRootDescription == null)
            {
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.GenerateArgsError",
                    "'ContainerRootDescription' == null");
                return;
            }

            // Modifie la description du container racine (this.idProcess), Enregistre la description du container racine et Set le statut du process de restauration
            this.StartProcessGenerate((Guid)args.ContainerRootDescription.Id, br);

            // Contôle de la description du container racine
            args.ContainerRootDescription.ControlToGenerate(br);

            // Contôle de la description de la location de la sauvegarde
            if (args.LocationToStoreBackup == null)
            {
                // By this point the process record is already marked Running. A missing storage
                // location is reported through br, and Generate's finally then closes the record
                // as Error.
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.GenerateArgsError",
                    "'LocationToStoreBackup' == null");
                return;
            }

            // Location-specific checks run last; any violation they add stops Generate at its
            // first gate.
            args.LocationToStoreBackup.Control(br);
        }

        /// <summary>
        /// Contrôle les arguments reçus pour la génération de sauvegarde
        /// </summary>
        /// <param name="args">Arguments de restaure</param>
        /// <param name="br">Résultat de la fonction</param>
        private void ControlArgs(RestoreArgs args, BusinessResult br)
        {
            // Contrôle de la description de la location de sauvegarde
            if (args == null)
            {
                // Each null check returns at once, because the next checks dereference the object
                // just tested.
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "'args' == null");
                return;
            }

            if (args.BackupFileInfo == null)
            {
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "'BackupFileInfo' == null");
                return;
            }

            // Contrôle de la description de la location de sauvegarde
            if (args.BackupFileInfo.ContainerRootDescription == null)
            {
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "'ContainerRootDescription' == null");
                return;
            }

            // For restores the process record key is IdProcess, not the root container Id as in
            // generation.
            if (args.IdProcess == null)
            {
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "'IdProcess' == null");
                return;
            }

            // StartProcessRestore reports into this local result only. A process record that
            // cannot be loaded or updated therefore does not fail the restore's argument check.
            BusinessResult tempBr = new BusinessResult();

            // Modifie la description du container racine (this.idProcess), Enregistre la description du container racine et Set le statut du process de restauration
            this.StartProcessRestore((Guid)args.IdProcess, tempBr);
           
            // Contôle de la description du container racine
            args.BackupFileInfo.ContainerRootDescription.ControlToRestore(br);

            // Contôle de la description de la location de la sauvegarde
            if (args.BackupFileInfo.Location == null)
            {
                // The location is needed both for its own Control call and for the kind test that
                // follows.
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "'Location' == null");
                return;
            }

            args.BackupFileInfo.Location.Control(br);

            // A backup already on the server needs no upload, so the upload checks are skipped.
            // Every other kind must have been uploaded first.
            if (args.BackupFileInfo.Location.LocationKind == BackupLocationKind.Server)
            {
                return;
            }

            // Non-server backups are read from the upload folder, so its location is mandatory.
            if (args.UploadBackupLocation == null)
            {
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "'Upload\'s location' == null");
                return;
            }

            // The upload folder must be a server location described by a path. 'as' yields null
            // for any other description type, and null fails the next test.
            BackupLocationDescriptionPath storedPath = args.UploadBackupLocation.LocationDescription as BackupLocationDescriptionPath;

            // La desserialisation de l'upload est local ?
            if (args.UploadBackupLocation.LocationKind != BackupLocationKind.Server || storedPath == null)
            {
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "'Path of upload\'s location' == null");
                return;
            }

            // Le fichier à desérialiser a été uploadé ?
            string storedFile = Path.Combine(storedPath.Path, Path.GetFileName(args.BackupFileInfo.FileName));
            if (!File.Exists(storedFile))
            {
                // A missing uploaded file is the last check, so no return is needed after it.
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.RestoreArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    new object[] { string.Format(CultureInfo.InvariantCulture, "Backup don't uploaded ({0}).", storedFile) });
            }
        }

        /// <summary>
        ///  Creation du répertoire de travail
        /// </summary>
        /// <param name="location">Location des informations</param>
        /// <param name="idProcess">Id du processus à désereliaser</param>
        /// <param name="br">Résultat de la fonction</param>
        /// <returns>Le fichier du résultat</returns>
        private string CreateWorkingDirectory(BackupLocation location, string idProcess, BusinessResult br)
        {
            // The progress step writes into this local result, so failing to update the record
            // never blocks choosing the directory.
            BusinessResult tempBr = new BusinessResult();

            // Mise à jour du processus
            this.UpdateProcessCreateWorkingDir(tempBr);

            // Generate always passes null, as does Restore when no upload location was given. Both
            // then use a per-process path from WorkSpaceManager keyed by the Id string.
            if (location == null)
            {                
                return WorkSpaceManager.GetBackupWorkPath(idProcess);
            }
            else
            {
                // An upload folder is reused as the working directory only when it is a server
                // location with a path description. Otherwise an empty string is returned
                // alongside the violation.
                BackupLocationDescriptionPath locationDescriptionPath = location.LocationDescription as BackupLocationDescriptionPath;
                if (location.LocationKind != BackupLocationKind.Server ||
                    locationDescriptionPath == null)
                {
                    br.Violations.Add(
                        BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                        BusinessViolationLevel.Error,
                        ResourceTypes.Global1,
                        "Backup.ServerErrors.WorkSpaceCreationError");
                    return string.Empty;
                }

                // The upload folder itself becomes the working directory, which is why Restore
                // deletes it afterwards.
                return locationDescriptionPath.Path;
            }
        }

        /// <summary>
        /// Supprime le répertoire de travail temporaire desactivation
        /// </summary>
        /// <param name="workingDirectory">Chemin du répertoire à supprimer</param>
        /// <param name="br">Résultat de la fonction</param>
        private void DeleteWorkingDirectory(string workingDirectory, BusinessResult br)
        {
            // Empty paths and folders that are already gone are ignored. Calling this twice for
            // the same path is therefore harmless, and no 0.95 step is written for them.
            if (!string.IsNullOrEmpty(workingDirectory) && Directory.Exists(workingDirectory))
            {
                // The 0.95 progress update goes through a throwaway result and happens before the
                // deletion, so it is recorded even if the deletion fails.
                BusinessResult tempBr = new BusinessResult();

                // Mise à jour du processus
                this.UpdateProcessDeleteWorkingDir(tempBr);
                try
                {
                    // Recursive delete. Path-length, I/O and access errors are swallowed, so
                    // cleanup never adds a violation or throws out of the callers' finally blocks.
                    DirectoryHelper.Delete(workingDirectory, true);
                }
                catch (PathTooLongException)
                {
                    // On ne gère pas l'erreur
                }
                catch (IOException)
                {
                    // On ne gère pas l'erreur
                }
                catch (UnauthorizedAccessException)
                {
                    // On ne gère pas l'erreur
                }
            }
        }

        /// <summary>
        /// Retourne le packageFile à restaurer
        /// </summary>
        /// <param name="args">Arguments de restauration</param>
        /// <param name="workingPath">Chemin du répertoire de travail</param>
        /// <param name="br">Résultat de la fonction</param>
        /// <returns>Le fichier du résultat</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        private string GetBackupToRestore(RestoreArgs args, string workingPath, BusinessResult br)
        {
            // Returned as is to Restore, which passes it to the provider. It stays empty when the
            // request is incomplete.
            string packageFile = string.Empty;
            // Repeats the argument checks because this method dereferences BackupFileInfo.Location
            // directly.
            if (args == null ||
                args.BackupFileInfo == null ||
                args.BackupFileInfo.Location == null)
            {
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.GenerateArgsIncorrect,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.RestoreArgsError",
                    "Demande incomplète.");
            }

            // If br already carried errors, nothing is resolved and an empty path comes back.
            if (br.IsSuccess)
            {
                // Progress updates for the lookup go into this result and are not merged into br.
                BusinessResult tempBr = new BusinessResult();

                // Only the Server and Temporary kinds are handled. Any other kind leaves
                // packageFile empty without a violation.
                switch (args.BackupFileInfo.Location.LocationKind)
                {
                    case BackupLocationKind.Server:

                        // Mise a jour du processus
                        this.UpdateProcessLoadBackupFromServer(tempBr);
                        
                        if (br.IsSuccess)
                        {
                            // A server backup needs a path description and a non-empty file name.
                            // The path of the description is not combined with it; FileName is
                            // used as the full path.
                            BackupLocationDescriptionPath serverLocation = args.BackupFileInfo.Location.LocationDescription as BackupLocationDescriptionPath;
                            if (serverLocation == null ||
                                string.IsNullOrEmpty(args.BackupFileInfo.FileName))
                            {
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.RestoreArgsError",
                                    "Bad server location");
                                packageFile = string.Empty;
                            }
                            else
                            {
                                packageFile = args.BackupFileInfo.FileName;
                            }
                        }
                        else
                        {
                            packageFile = args.BackupFileInfo.FileName;
                        }

                        // When the recorded path does not exist, WorkSpaceManager may find the
                        // same file on a removable drive under another root. Its answer is taken
                        // only if non-empty and different, compared culture-invariantly.
                        if (!File.Exists(packageFile))
                        {
                            string autoRight = WorkSpaceManager.LocateRemovableMedia(args.BackupFileInfo.Location, packageFile);
                            if (!string.IsNullOrEmpty(autoRight) && !autoRight.Equals(packageFile, StringComparison.InvariantCulture))
                            {
                                packageFile = autoRight;
                            }
                        }

                        // A second existence test after the possible relocation decides which
                        // error kind is recorded.
                        if (!File.Exists(packageFile))
                        {
                            // The drive root separates two failures. On a ready drive the file is
                            // simply absent; a drive that is not ready gets the dedicated 'no
                            // support' error.
                            DriveInfo driver = new DriveInfo(Path.GetPathRoot(packageFile));
                            if (driver.IsReady)
                            {
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.RestoreArgsError",
                                    "Bad server location");
                            }
                            else
                            {
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.WorkingOnDriveNoSupportError,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.WorkSpaceNoSupportErrorMessage");
                            }
                        }

                        break;
                    // Temporary backups were uploaded beforehand. ControlArgs already required
                    // UploadBackupLocation to be non-null for this kind, which the next line
                    // relies on.
                    case BackupLocationKind.Temporary:

                        // Mise a jour du processus
                        this.UpdateProcessLoadTempBackupFromServer(tempBr);

                        BackupLocationDescriptionPath storedPath = args.UploadBackupLocation.LocationDescription as BackupLocationDescriptionPath;
                        if (storedPath == null)
                        {
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                                BusinessViolationLevel.Error,
                                ResourceTypes.Global1,
                                "Backup.ServerErrors.RestoreArgsError",
                                "Bad upload location");
                            packageFile = string.Empty;
                        }
                        else
                        {
                            // Same file-name-only combination as in ControlArgs, so both look for
                            // the same uploaded file.
                            packageFile = Path.Combine(storedPath.Path, Path.GetFileName(args.BackupFileInfo.FileName));
                        }

                        // packageFile may be empty after a bad upload location. File.Exists is
                        // then false, and a second violation is added.
                        if (!File.Exists(packageFile))
                        {
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.WorkSpaceServeurError,
                                BusinessViolationLevel.Error,
                                ResourceTypes.Global1,
                                "Backup.ServerErrors.RestoreArgsError",
                                "Bad upload location");
                        }

                        break;
                }
            }

            return packageFile;
        }

        /// <summary>
        /// Déplace la sauvegarde du working direcory vers l'emplacement choisi
        /// </summary>
        /// <param name="path">Chemin du fichier a deplacer</param>
        /// <param name="args">Arguments de la génération</param>
        /// <param name="br">Résultat de la fonction</param>
        private void MoveBackupToFinally(string path, GenerateArgs args, BusinessResult br)
        {
            // path is the file the provider produced. If it is missing, nothing is moved and a
            // BackupGeneratedLocationError is recorded.
            if (File.Exists(path))
            {
                // The final name depends only on the root container Id, giving "<Id>.svgx", so
                // repeated generations for the same root reuse one name.
                string backupFile = string.Format(CultureInfo.InvariantCulture, "{0}.svgx", args.ContainerRootDescription.Id.ToString());

                string fileFullName = Path.Combine(Path.GetDirectoryName(path), backupFile);
                // File.Move does not overwrite an existing target, so an earlier file with the
                // same name in that directory is deleted first.
                if (File.Exists(fileFullName))
                {
                    File.Delete(fileFullName);
                }

                // The file stays in the working directory under its new name; later steps refer to
                // it by fileFullName.
                File.Move(path, fileFullName);

                // Server destinations are stored right away. Every other kind, Temporary included,
                // is left in the working directory and the record is marked WaitingDownload.
                switch (args.LocationToStoreBackup.LocationKind)
                {
                    case BackupLocationKind.Server:
                        
                        // Recorder d'abord le fichier sur le serveur d'application
                        // Si pas de stockage sur le serveur d'application possible, générer une erreur
                        
                        // Mise a jour du processus
                        this.UpdateProcessSaveBackupToServer(br);

                        // The destination must be a path description with a non-empty path.
                        // Otherwise the violation is added, and the IsSuccess check below returns
                        // before locationDescriptionPath is dereferenced.
                        BackupLocationDescriptionPath locationDescriptionPath = args.LocationToStoreBackup.LocationDescription as BackupLocationDescriptionPath;
                        if (locationDescriptionPath == null ||
                            string.IsNullOrEmpty(locationDescriptionPath.Path))
                        {
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.BackupGeneratedLocationError,
                                BusinessViolationLevel.Error,
                                ResourceTypes.Global1,
                                "Backup.ServerErrors.BackupGeneratedLocationError",
                                path);
                        }

                        if (!br.IsSuccess)
                        {
                            return;
                        }

                        string finalPath = locationDescriptionPath.Path;
                        // Any violation this path check adds ends storing before the free-space
                        // check.
                        finalPath = WorkSpaceManager.CheckAndAdjustLocalPath(finalPath, br);
                        if (!br.IsSuccess)
                        {
                            return;
                        }

                        // A shortage or other problem reported in br ends the method before
                        // anything is stored.
                        WorkSpaceManager.GetFreeSpace(args.LocationToStoreBackup, br);
                        if (!br.IsSuccess)
                        {
                            return;
                        }

                        if (br.IsSuccess)
                        {
                            // The transfer source is described as a server location on this
                            // machine, labelled in the caller's language, pointing at the folder
                            // that holds the renamed file.
                            PackageFileInfo packageInfo = new PackageFileInfo(
                                args.ContainerRootDescription,
                                new BackupLocation(Guid.NewGuid(), BackupLocationKind.Server, new BackupLocationDescriptionPath(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelServerLocation", ServiceContextBase.Current.Language), Environment.MachineName, Path.GetDirectoryName(fileFullName))),
                                fileFullName);

                            // A new storage manager per call. Its Storing notifications go to
                            // whatever handler this instance holds at this moment.
                            var manager = new BackupLocationManager();
                            manager.Storing += this.Storing;
                            try
                            {
                                // The busy loop below waits until StoreInProcessing turns false
                                // before the Stored event is raised.
                                manager.Store(packageInfo, args.LocationToStoreBackup);
                            }
                            catch (BackupLocationException pEx)
                            {
                                // A storage failure adds a violation. Generate's finally then
                                // deletes the working directory and closes the record as Error.
                                br.Violations.Add(
                                    BusinessErrorKinds.BackupServices.BackupStoredError,
                                    BusinessViolationLevel.Error,
                                    ResourceTypes.Global1,
                                    "Backup.ServerErrors.GenerateStoredPackageError",
                                    pEx.Message);
                            }

                            // Attente de la fin du stockage
                            while (manager.StoreInProcessing)
                            {
                            }

                            // Stored handlers get a description pointing at the requested
                            // destination rather than the local copy, with the storage manager as
                            // sender. The event is raised whenever a handler is attached.
                            if (this.Stored != null)
                            {
                                packageInfo = new PackageFileInfo(
                                args.ContainerRootDescription,
                                args.LocationToStoreBackup,
                                packageInfo.FileName);
                                this.Stored(manager, new BackupLocationStoredEventArgs(packageInfo));
                            }
                        }

                        break;
                    default:

                        // Marks the record WaitingDownload at rate 0.8 and leaves the file in
                        // place. Generate then neither deletes the folder nor closes the record,
                        // so it stays open after Generate returns.
                        this.UpdateProcessTempSaveBackup(br);
                        break;
                }
            }
            else
            {
                // Raised when the provider produced no file at the returned path.
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.BackupGeneratedLocationError,
                    BusinessViolationLevel.Error,
                    ResourceTypes.Global1,
                    "Backup.ServerErrors.BackupGeneratedLocationError",
                    path);
            }
        }

        /// <summary>
        /// Identifie le pour la génération
        /// </summary>
        /// <param name="idProcess">Identifiant du process</param>
        /// <param name="br">Résultat de la fonction</param>
        private void StartProcessGenerate(Guid idProcess, BusinessResult br)
        {
            // Load errors are collected apart and merged only when the record cannot be used.
            BusinessResult tempBr = new BusinessResult();

            // With no accessor there is no record to load, and the else branch runs.
            if (this.ProcessStatusAccessor != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(idProcess, tempBr);
            }

            // The record is used only if it exists and loaded cleanly.
            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // Generation sets the rate outright to 0.011, whereas StartProcessRestore only
                // raises it, so any earlier value is overwritten here.
                this.ProcessStatus.Rate = RateControlArgs;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsControlArgsGenerateBackup", CultureInfo.CurrentUICulture);
                // A label already on the record is kept; the default generation label fills only
                // an empty one.
                if (string.IsNullOrEmpty(this.ProcessStatus.Label))
                {
                    this.ProcessStatus.Label = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelGenerateBackup", CultureInfo.CurrentUICulture);
                }

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                // Reread after writing so ProcessStatus holds what the store now contains,
                // including LastRequest.
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                // A missing record with a clean load merges nothing. The request then passes
                // validation, but Generate's gates stop it because ProcessStatus is null.
                br.Merge(tempBr);
                // Clearing the accessor turns all later progress calls into no-ops. It stays
                // cleared for later calls on this instance until a caller sets it again.
                this.ProcessStatusAccessor = null;
            }
        }

        /// <summary>
        /// Identifie le pour la génération
        /// </summary>
        /// <param name="idProcess">Identifiant du process</param>
        /// <param name="br">Résultat de la fonction</param>
        private void StartProcessRestore(Guid idProcess, BusinessResult br)
        {
            // Mirrors StartProcessGenerate for restores, with two differences: the rate only moves
            // forward, and a failure keeps the accessor.
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(idProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // A record already at 0.3 keeps 0.3, while one at 0 becomes 0.011.
                if (this.ProcessStatus.Rate < RateControlArgs)
                {
                    this.ProcessStatus.Rate = RateControlArgs;
                }

                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsControlArgsRestoreBackup", CultureInfo.CurrentUICulture);
                if (string.IsNullOrEmpty(this.ProcessStatus.Label))
                {
                    this.ProcessStatus.Label = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelRestoreBackup", CultureInfo.CurrentUICulture);
                }

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                // Only load errors reach br here, and ControlArgs passes a local result, so they
                // go no further.
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Délégué de chargement du descriptif du processus en cours
        /// </summary>
        /// <param name="sender">Objet appelant</param>
        /// <param name="e">Paramètres client</param>
        private void BackupProviderContext_LoadProcess(object sender, BackupProviderContextEventArgs e)
        {
            // Called by the provider through the context. Without an accessor, e.ProcessStatus is
            // left as the provider had it.
            if (this.ProcessStatusAccessor != null)
            {
                // Load errors go into e.BR, the result carried by the event arguments.
                e.ProcessStatus = this.ProcessStatusAccessor.GetProcess(e.IdProcess, e.BR);
            }
        }

        /// <summary>
        /// Délégué d'enregistrement implicte du descriptif du processus en cours
        /// </summary>
        /// <param name="sender">Objet appelant</param>
        /// <param name="e">Paramètres client</param>
        private void BackupProviderContext_UpdateProcess(object sender, BackupProviderContextEventArgs e)
        {
            // Ignored when there is no accessor or the provider has no record to save.
            if (this.ProcessStatusAccessor != null && e.ProcessStatus != null)
            {
                // Writes the provider's copy and then rereads it into the event arguments, so the
                // provider continues with the stored version.
                this.ProcessStatusAccessor.UpdateProcess(e.ProcessStatus, e.BR);

                // Lecture du processus avec status (pour garder l'idProcess à jour et éviter une erreur proc non exists)
                e.ProcessStatus = this.ProcessStatusAccessor.GetProcess(e.ProcessStatus.IdProcess, e.BR);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessCreateWorkingDir(BusinessResult br)
        {
            // The UpdateProcess helpers share this shape: reload by Id into a local result, change
            // State, Rate and Details, write, then reread. Reload errors are merged into br only
            // when the record cannot be used.
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            // Skipped when there is no accessor or no current record, leaving the rate untouched.
            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // This step only raises the rate: 0.011 becomes 0.012, but a record already
                // further along is not moved back.
                if (this.ProcessStatus.Rate < RateCreateWorkingDirectory)
                {
                    this.ProcessStatus.Rate = RateCreateWorkingDirectory;
                }

                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsCreateWorkingDirectoryBackup", CultureInfo.CurrentUICulture);
                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);

            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessStoreToEndDomainLocation(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                // When LastRequest is set, the record is neither changed nor written. Generate's
                // next gate then deletes the working directory instead of moving the backup.
                if (!this.ProcessStatus.LastRequest)
                {
                    this.ProcessStatus.State = WorkStateProcessus.Running;
                    // Set directly to 0.7, the value the end-of-containers step already wrote, so
                    // a server destination shows no new progress until the 0.8 save step.
                    this.ProcessStatus.Rate = RateUpdateBeforeAcces;
                    this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsStoreToEndDomainLocation", CultureInfo.CurrentUICulture);

                    this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                    this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
                }
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessDeleteWorkingDir(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // Always sets 0.95 directly, even for a restore still at 0.4. The final update
                // then sets the rate to 1.
                this.ProcessStatus.Rate = RateDeleteWorkingDirectory;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsDeleteWorkingDirectoryBackup", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessGenerateBackupContainers(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // Jumps from 0.012 straight to 0.2. Generate passes its main result, so a failure
                // reported here stops the provider call.
                this.ProcessStatus.Rate = RateGenerateContainers;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsGenerateBackupContainers", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessRestoreBackupContainers(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;                
                // Set to 0.4 unconditionally. Restore calls this with a throwaway result, so
                // failures here never stop unpacking.
                this.ProcessStatus.Rate = RateRestoreContainers;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsRestoreBackupContainers", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessSaveBackupToServer(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // Reuses the 0.8 value of RateDownloadBackupEnd. It is called with the main
                // result, so its errors end storing at the next IsSuccess check in
                // MoveBackupToFinally.
                this.ProcessStatus.Rate = RateDownloadBackupEnd;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsSaveBackupToServer", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessLoadBackupFromServer(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // Rate 0.2 while locating a server-side package. GetBackupToRestore passes a local
                // result, so the lookup continues even if this fails.
                this.ProcessStatus.Rate = RateBackupOnServerReady;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsLoadBackupFromServer", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessTempSaveBackup(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                // WaitingDownload replaces Running here. Generate leaves successful temporary
                // requests open, so this is the state the record keeps.
                this.ProcessStatus.State = WorkStateProcessus.WaitingDownload;
                this.ProcessStatus.Rate = RateDownloadBackupEnd;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsMoveBackupTempGenerateBackup", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessLoadTempBackupFromServer(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // Same 0.2 rate as the server lookup, with a detail text for packages read from
                // the upload folder.
                this.ProcessStatus.Rate = RateBackupOnServerReady;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsLoadTempBackupFromServer", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessEndGenerateBackupContainers(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null)
            {
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                this.ProcessStatus.State = WorkStateProcessus.Running;
                // Runs from Generate's inner finally however the provider call ended, moving the
                // rate to 0.7.
                this.ProcessStatus.Rate = RateBeforeDownLoad;
                this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsFinalyzeSvgx", CultureInfo.CurrentUICulture);

                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, br);
            }
            else
            {
                br.Merge(tempBr);
            }
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessEndGenerate(BusinessResult br)
        {
            BusinessResult tempBr = new BusinessResult();

            // Generate installs a BackupProviderContext at its start. The context is needed here
            // for the root-Id fallback below.
            BackupProviderContext context = _providerManager.ProviderContext as BackupProviderContext;
            if (context == null)
            {
                // A missing or different context raises an exception rather than a violation.
                throw new PackageException("End of Generating a packet can not finish without context.");
            }

            if (this.ProcessStatusAccessor != null)
            {
                // Recuperation de la descritpion du processus
                if (this.ProcessStatus != null)
                {
                    this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
                }
                else
                {
                    // When ProcessStatus is null, the record is looked up by the root container Id
                    // taken from the context; that Id must hold a value.
                    this.ProcessStatus = this.ProcessStatusAccessor.GetProcess((Guid)context.GenerateArgs.ContainerRootDescription.Id, tempBr);
                }
            }

            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                // A success ends as End and a failure as Error. A success with LastRequest set
                // keeps its current state and only gets the closing fields below.
                if (br.IsSuccess && !this.ProcessStatus.LastRequest)
                {
                    this.ProcessStatus.State = WorkStateProcessus.End;
                    this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsGenerateInSuccess", CultureInfo.CurrentUICulture);
                }
                else if (!br.IsSuccess)
                {
                    // Example detail: the localized error label, a colon, then each violation
                    // message from AllViolations followed by a line break, as in label:msg1 then
                    // msg2 on the next line.
                    this.ProcessStatus.State = WorkStateProcessus.Error;
                    StringBuilder errDetail = new StringBuilder(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsGenerateInError", CultureInfo.CurrentUICulture));
                    errDetail.Append(":");

                    foreach (var violation in br.AllViolations())
                    {
                        errDetail.AppendLine(violation.Message);
                    }

                    this.ProcessStatus.Details = errDetail.ToString();
                }

                // Step fields are cleared and the rate forced to 1 in every branch, so a closed
                // record never shows partial progress.
                this.ProcessStatus.StepStart = null;
                this.ProcessStatus.StepCur = null;
                this.ProcessStatus.StepEnd = null;
                this.ProcessStatus.Rate = RateTerminated;
                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                // The final reread reports into tempBr, which is then merged. A failed reread adds
                // its violations to the caller's result after the status was already written.
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
                br.Merge(tempBr);
            }

            // Runs even without an accessor, so generation failures always reach the trace.
            AddResultToLog(br);
        }

        /// <summary>
        /// Mise a jour du processus en cours.
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        private void UpdateProcessEndRestore(BusinessResult br)
        {
            // Unlike the generate variant, a missing context is tolerated; it only disables the
            // fallbacks that need RestoreArgs.IdProcess.
            BackupProviderContext context = _providerManager.ProviderContext as BackupProviderContext;
            BusinessResult tempBr = new BusinessResult();

            if (this.ProcessStatusAccessor != null)
            {
                // Recuperation de la descritpion du processus
                if (this.ProcessStatus != null)
                {
                    this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
                }
                else if (context != null && context.RestoreArgs != null && context.RestoreArgs.IdProcess != null)
                {
                    // Falls back to the restore's IdProcess when no record was loaded during the
                    // run.
                    this.ProcessStatus = this.ProcessStatusAccessor.GetProcess((Guid)context.RestoreArgs.IdProcess, tempBr);
                }

                // Load errors are discarded here, so a record that cannot be read is treated like
                // a missing one and handled by the creation step below.
                tempBr = new BusinessResult();
            }

            // Si le process status est null (problème de bd), on le met en error à la volé
            if (this.ProcessStatusAccessor != null && this.ProcessStatus == null && tempBr.IsSuccess && _providerManager != null && context != null && context.RestoreArgs != null && context.RestoreArgs.IdProcess != null)
            {
                // When no record exists, one is created under the request's IdProcess and given a
                // running restore state at rate 0.3, so the outcome can still be written to it.
                this.ProcessStatusAccessor.CreateProcess((Guid)context.RestoreArgs.IdProcess, tempBr);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess((Guid)context.RestoreArgs.IdProcess, tempBr);
                if (this.ProcessStatus != null && tempBr.IsSuccess)
                {
                    this.ProcessStatus.State = WorkStateProcessus.Running;
                    this.ProcessStatus.Rate = RateUploadBackup;
                    this.ProcessStatus.Label = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessLabelRestoreBackup", CultureInfo.CurrentUICulture);
                    this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsRestoreBackupContainers", CultureInfo.CurrentUICulture);
                    this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, tempBr);
                    this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
                }
            }

            // Erreur de base de données à ignorer à la fin du process -> disparait tout seul, pas l'erreur fonctionnelle : GeneratedPackageFileNoIngoingError
            br.Clear(BusinessErrorKinds.DatabaseRef.AccessorProcessCreateError);
            // Process-database error kinds are removed from br before success is judged. Failing
            // to create, load or save the record therefore does not by itself mark the restore as
            // failed; other violations remain.
            br.Clear(BusinessErrorKinds.DatabaseRef.AccessorProcessLoadError);
            br.Clear(BusinessErrorKinds.DatabaseRef.AccessorProcessSaveError);
           
            if (this.ProcessStatusAccessor != null && this.ProcessStatus != null && tempBr.IsSuccess)
            {
                // Success without LastRequest closes the record as End. With LastRequest set, the
                // state is left as is and only the closing fields change.
                if (br.IsSuccess && !this.ProcessStatus.LastRequest)
                {
                    this.ProcessStatus.State = WorkStateProcessus.End;
                    this.ProcessStatus.Rate = RateTerminated;
                    this.ProcessStatus.Details = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsRestoreInSuccess", CultureInfo.CurrentUICulture);
                }
                else if (!br.IsSuccess)
                {
                    this.ProcessStatus.State = WorkStateProcessus.Error;
                    StringBuilder errDetail = new StringBuilder(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsRestoreInError", CultureInfo.CurrentUICulture));
                    errDetail.Append(":");

                    // Unlike generation, which uses AllViolations, only br.Violations feed the
                    // detail text.
                    foreach (var violation in br.Violations)
                    {
                        errDetail.AppendLine(violation.Message);
                    }

                    this.ProcessStatus.Details = errDetail.ToString();
                }

                this.ProcessStatus.StepStart = null;
                this.ProcessStatus.StepCur = null;
                this.ProcessStatus.StepEnd = null;
                // Rate 1 is set again here so every branch, the LastRequest one included, ends at
                // 100%.
                this.ProcessStatus.Rate = RateTerminated;
                this.ProcessStatusAccessor.UpdateProcess(this.ProcessStatus, br);
                this.ProcessStatus = this.ProcessStatusAccessor.GetProcess(this.ProcessStatus.IdProcess, tempBr);
                br.Merge(tempBr);
            }

            // Logs only what is left after the database error kinds were cleared.
            AddResultToLog(br);
        }

        /// <summary>
        /// Permet de stocker en log le résultat d'une fonction
        /// </summary>
        /// <param name="br">Résultat de la fonction</param>
        public static void AddResultToLog(BusinessResult br)
        {
            // Le résultat peut avoir plusieurs messages d'erreurs
            if (br != null && !br.IsSuccess)
            {
                // Only failed results are logged, one trace line per violation from AllViolations;
                // a null result is ignored.
                foreach (var violation in br.AllViolations())
                {
                    // Each line pairs the error kind with the message, formatted with the current
                    // culture, as in "ViolationError : <kind> => <message>".
                    Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "ViolationError : {0} => {1}", violation.ErrorKind, violation.Message), TraceLevel.Error);
                }
            }
        }

        /// <summary>
        /// Permet de stocker en log l'execption levé
        /// </summary>
        /// <param name="exception">Exception levé</param>
        public static void AddExceptToLog(Exception exception)
        {
            // Null is ignored; otherwise the whole exception is traced at error level, as the
            // catch blocks above do directly.
            if (exception != null)
            {
                Trace.Write(exception, TraceLevel.Error);
            }
        }
    }
}
