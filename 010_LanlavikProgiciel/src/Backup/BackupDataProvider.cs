using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;

using Lanlavik.Backup;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Data.Process;
using System.ServiceModel;
using System.Collections.ObjectModel;

namespace Lanlavik.Progiciel.Backup
{
   /// <summary>
   /// "Core" de la fonctionnalité Backup pour le client.
   /// </summary>
   public class BackupDataProvider : BackupDataProviderBase, IBackupDataProvider
   {
      #region Déclarations
      /// <summary>
      /// Description de l'objet
      /// </summary>
      public static readonly ObjectDescription<BackupDataProvider> Description = new ObjectDescription<BackupDataProvider>(ObjectScope.Current);
      #endregion Déclarations

      #region Accesseurs
      
      /// <summary>
      ///  Accés au service.
      /// </summary>
      public override IBackupBaseService ServiceInstance
      {
         get
         {
            // The configuration is switched to the main singleton's current one at most once per
            // raised flag. The flag is cleared even if it was already false.
            if(ChangeConfigNeed) ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
            ChangeConfigNeed = false;
            
            return ServiceProviderHelper<IBackupService>.Instance;
         }
      }

      /// <summary>
      /// Accés au service One Way.
      /// </summary>
      public override IBackupBaseOneWayService ServiceInstanceOneWay
      {
         get
         {
            // This is the same one-shot configuration switch as the request/response service uses.
            if(ChangeConfigNeed) ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
            ChangeConfigNeed = false;
            
            return ServiceProviderHelper<IBackupOneWayService>.Instance;
         }
         
      }

      /// <summary>
      /// Accés au service de Streaming.
      /// </summary>
      public override IBackupBaseStreamingService ServiceInstanceTransfert
      {
         get
         {
            // This is the same one-shot configuration switch for the streaming channel.
            if(ChangeConfigNeed) ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
            ChangeConfigNeed = false;
            
            return Lanlavik.ServiceModel.ServiceProviderHelper<IBackupStreamingService>.Instance;
         }
      }
      #endregion Accesseurs

      #region Methodes

      #region Override

      /// <summary>
      /// Créé un processus de restauration.
      /// </summary>
      /// <param name="idProcess">Identifiant du process.</param>
      /// <param name="restArgs">Arguments de la restauration.</param>
      /// <param name="br">Résultat de l'opération.</param>
      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
      [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
      protected override void InternalCreateRestoreProcess(Guid idProcess, RestoreArgs restArgs, out BusinessResult br)
      {
         br = new BusinessResult();

         try
         {
            BackupDescription backupInfoToRestore = null;
            if (restArgs != null && restArgs.BackupFileInfo != null && restArgs.BackupFileInfo.ContainerRootDescription != null)
               backupInfoToRestore = restArgs.BackupFileInfo.ContainerRootDescription as BackupDescription;
            if (backupInfoToRestore != null)
            {
               // When restoring over an existing domain, the current dataset label must equal the
               // backup's label, ignoring case with invariant rules. A backup without a label
               // skips this check.
               if (backupInfoToRestore.BaseLabel != null && !restArgs.RestoreNewDomain)
               {
                  if (!this.CurrentClientContext.DataSetLabel.Equals(backupInfoToRestore.BaseLabel, StringComparison.InvariantCultureIgnoreCase))
                     br.Violations.Add(BusinessErrorKinds.BackupServices.DataBaseControlError, BusinessViolationLevel.Error, ResourceTypes.Msg, "Backup.ServerErrors.ControlBeforeRestoreDataSetLabelDif");
               }
               else if (restArgs.RestoreNewDomain)
               {
                  if (restArgs.BackupFileInfo.NeedNewDataSetLabel)
                  {
                     if (restArgs.NewDataSetLabel == null)
                        br.Violations.Add(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, BusinessViolationLevel.Error, ResourceTypes.Msg, "Backup.ServerErrors.NewDomainToRestoreIsKnown", backupInfoToRestore.IdDomain);
                     // The label is upper-cased in invariant culture before the character check,
                     // so the check and everything after it work on the upper-case form.
                     restArgs.NewDataSetLabel = restArgs.NewDataSetLabel.ToUpper(CultureInfo.InvariantCulture);
                     foreach (char letter in restArgs.NewDataSetLabel)
                     {
                        if (!BackupDescriptionHelper.AuthorizedCharsDataSetLabel.Contains(letter))
                        {
                           br.Violations.Add(BusinessErrorKinds.BackupServices.RestoreArgsIncorrect, BusinessViolationLevel.Error, ResourceTypes.Msg, "Backup.ServerErrors.ControlBeforeRestoreDataSetLabelWrong", backupInfoToRestore.IdDomain);
                           //si on en sort au premier caractčre invalide cela évite de reparcourir le reste de la chaine inutilement
                           break;
                        }
                     }
                     // Slashes become underscores only after the character check, so a label with
                     // a slash that the check rejects is still reported. The existence lookup and
                     // the base name at 142 then both use the same rewritten label.
                     restArgs.NewDataSetLabel = restArgs.NewDataSetLabel.Replace('\\', '_');
                     restArgs.NewDataSetLabel = restArgs.NewDataSetLabel.Replace('/', '_');
                     // The lookup passes an empty application name with the backup's domain and
                     // base version. A dataset with the same label there blocks the restore.
                     if (ExistDataBase(String.Empty, backupInfoToRestore.IdDomain, backupInfoToRestore.BaseVersion, restArgs.NewDataSetLabel))
                        br.Violations.Add(BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase, BusinessViolationLevel.Error, ResourceTypes.Msg, "Backup.RestorationForm.NewDataSetLabelError");
                  }
                  else if (restArgs.NewDataSetLabel != null)
                  {
                     restArgs.NewDataSetLabel = restArgs.NewDataSetLabel.Replace('\\', '_');
                     restArgs.NewDataSetLabel = restArgs.NewDataSetLabel.Replace('/', '_');
                  }

                  // The connection's base name is rebuilt for every new-domain restore. In the
                  // branch where no new label is required, the label passed in may be null.
                  restArgs.ContextConnection.BaseName = BackupDescriptionHelper.GetFormatedBaseName(backupInfoToRestore, restArgs.NewDataSetLabel);
               }
            }
         }
         catch (Exception)
         {
            // Any exception is turned into a violation, so the base process is not created.
            if (restArgs != null)
               br.Violations.Add(BusinessErrorKinds.DatabaseRef.AccessorProcessCreateError, BusinessViolationLevel.Error, ResourceTypes.Msg, "Errors.ProcessUncreated", idProcess);
         }


         // The base creation runs only when no violation was added. It then replaces br with its
         // own result.
         if (br.IsSuccess)
         {
            base.InternalCreateRestoreProcess(idProcess, restArgs, out br);
         }

      }
      #endregion Override

      #region Methodes Spécifiques
      /// <summary>
      /// Retours la liste des sauvegardes disponibles sur le domaine en cours.
      /// </summary>
      /// <param name="domainFilter">Informations sur le domaine</param>
      /// <param name="br">Résultat de l'opération.</param>
      /// <returns>Informations stockées dans le fichier d'historique et filtrés par rapport aux informations courantes du contexte backups</returns>
      public IEnumerable<BackupFileInfo> GetHistory(DomainFilter domainFilter, out BusinessResult br)
      {
         br = new BusinessResult();
         DomainFilter usedDomainFilter = domainFilter;
         BackupFilter usedPackageFilter = null;
         // A null filter falls back to the domain filter of the current package filter, when that
         // is a BackupFilter. Otherwise null is sent.
         if (domainFilter == null)
         {
            usedPackageFilter = PackageFilter as BackupFilter;
            if (usedPackageFilter != null)
            {
               usedDomainFilter = usedPackageFilter.DomainFilter;
            }
         }

         BusinessResult<Collection<BackupFileInfo>> backups = ((IBackupService)this.ServiceInstance).GetHistory(usedDomainFilter);
         if (!backups.IsSuccess)
            br.Merge(backups);

         //Filtration de la liste des backups
         if (backups.IsSuccess && backups.Value != null && backups.Value.Count > 0)
         {
            // When the caller gave an explicit domain filter, a backup filter is built from it and
            // completed by the service. If completion fails, its errors are merged and the
            // incomplete filter is still applied.
            if (usedPackageFilter == null) //Rechercher le filtre pour les backups
            {
               usedPackageFilter = new BackupFilter { DomainFilter = domainFilter };
               BusinessResult<BackupFilter> completResult = ((IBackupService)this.ServiceInstance).CompletPackageFilter(usedPackageFilter);
               if (completResult.IsSuccess)
                  usedPackageFilter = completResult.Value;
               else
                  br.Merge(completResult);
            }

            //Parcourt toutes les sauvegardes
            for (int i = backups.Value.Count - 1; i >= 0; i--)
            {
               BusinessResult filtration = usedPackageFilter.PassFilter(backups.Value[i].BackupDescription);
               // Any error from the filter removes the backup. Warnings alone keep it and are
               // stored as its FilterResult.
               if (filtration != null && filtration.AllErrors().Count > 0) //Les filtration peut ętre nulle ds le cas des instances packageFilter
                  backups.Value.RemoveAt(i);
               else if (filtration != null)
                  backups.Value[i].FilterResult = filtration.GetAllViolationMessages(BusinessErrorKinds.BackupServices.BackupFilterWarning);
            }
         }
         // The service value is returned even when the history call failed; br carries that
         // failure.
         return backups.Value;
      }

      /// <summary>
      /// Met ŕ jours l'historique des sauvegards.
      /// </summary>
      /// <param name="backup">Informations sur le backup concerné.</param>
      /// <param name="statusInfo">nouveau statut du backup.</param>
      /// <param name="br">Résultat de l'opération.</param>
      /// <returns>Vrai si succčs de l'opération.</returns>
      public bool UpdateHistory(BackupFileInfo backup, BackupStatusInfo statusInfo, out BusinessResult br)
      {
         br = new BusinessResult();
         BusinessResult<bool> wsResult = ((IBackupService)this.ServiceInstance).UpdateHistory(backup, statusInfo);
         if (!wsResult.IsSuccess)
            br.Merge(wsResult);
         // The service value is returned even on failure. Callers must check br.
         return wsResult.Value;
      }

      /// <summary>
      /// Retourne les options de sauvegarde pour le domaine spécifié.
      /// </summary>
      /// <param name="domainFilter">Informations sur le domaine à rechercher</param>
      /// <param name="br">Résultat de l'opération.</param>
      /// <returns></returns>
      public BackupSettings GetBackupSettings(DomainFilter domainFilter, out BusinessResult br)
      {
         br = new BusinessResult();
         DomainFilter usedDomainFilter = domainFilter;
         BackupFilter backupFilter;
         // This uses the same fallback to the package filter's domain as the history lookup.
         if (domainFilter == null)
         {
            backupFilter = PackageFilter as BackupFilter;
            if (backupFilter != null)
            {
               usedDomainFilter = backupFilter.DomainFilter;
            }
         }
         BusinessResult<BackupSettings> settings = ((IBackupService)this.ServiceInstance).GetSettings(usedDomainFilter);
         if (!settings.IsSuccess)
            br.Merge(settings);
         // Settings may be null when the call fails. The failure is only visible through br.
         return settings.Value;
      }

      /// <summary>
      /// Obtient le contexte client courant pour le thread ou le processus courant .
      /// </summary>
      /// <returns>Le context client.</returns>
      public ClientContext CurrentClientContext
      {
         get { return ClientContext.Current; }
      }

      /// <summary>
      /// Obtient le type de configuration courant pour le WCF.
      /// </summary>
      public ConfigurationType CurrentConfigurationType
      {
         get { return ServiceProvider.Instance.CurrentConfigurationType; }
      }


      /// <summary>
      /// Met ŕ jours les options de sauvegardes pour le domaine spécifié dans les paramčtres.
      /// </summary>
      /// <param name="settings">Les paramčtres</param>
      /// <param name="br">Résultat de l'opération.</param>
      public void UpdateSettings(BackupSettings settings, out BusinessResult br)
      {
         br = new BusinessResult();
         // Only a failed update is reported. The boolean the service returns is dropped.
         BusinessResult<Boolean> updateResult = ((IBackupService)this.ServiceInstance).UpdateSettings(settings);
         if (!updateResult.IsSuccess)
            br.Merge(updateResult);
      }

      /// <summary>
      /// Méthode renvoyant la taille probable de la sauvegarde ŕ générer.<BR />
      /// Note : Client uniquement.
      /// </summary>
      /// <param name="description">Argument de la description du backup ŕ générer.</param>
      /// <param name="br">Résultat de l'opération.</param>
      /// <returns>Informations sur la sauvegarde trouvée ou nulle.</returns>
      public long? GetBackupSizeEstimation(BackupDescription description, out BusinessResult br)
      {
         br = new BusinessResult();
         if (description == null)
         {
            br.Violations.Add(BusinessErrorKinds.BackupServices.GenerateArgsIncorrect, BusinessViolationLevel.Error, ResourceTypes.Msg, "Backup.ServerErrors.GenerateArgsError", "An size needed cann't be evaluated wihtout a description of the backup to generate.");
            // A missing description yields -1 with an error, unlike a service failure, which
            // returns the service's own value.
            return -1;
         }

         // The domain filter is derived from the description, and the content type is passed
         // separately.
         BusinessResult<long?> estimateSizeResult = ((IBackupService)this.ServiceInstance).GetEstimateSizeNextBackup(new DomainFilter(description), description.ContentType);
         if (!estimateSizeResult.IsSuccess)
            br.Merge(estimateSizeResult);
         return estimateSizeResult.Value;
      }

      /// <summary>
      /// Méthode retournant l'état de la vérification des copies de sauvegardes.
      /// </summary>
      /// <param name="domainFilter">Informations sur le domaine</param>
      /// <param name="location">Localisation ŕ vérifier. Si null, vérifie pour toutes les localisations.</param>
      /// <param name="br">Résultat de l'opération.</param>
      /// <returns></returns>
      public bool GetValidationContract(DomainFilter domainFilter, BackupLocation location, out BusinessResult br)
      {
         br = new BusinessResult();

         DomainFilter usedDomainFilter = domainFilter;
         BackupFilter backupFilter;
         // A null location asks about all locations. The domain falls back as in the other
         // lookups.
         if (domainFilter == null)
         {
            backupFilter = PackageFilter as BackupFilter;
            if (backupFilter != null)
            {
               usedDomainFilter = backupFilter.DomainFilter;
            }
         }

         BusinessResult<Boolean> wsResult = ((IBackupService)this.ServiceInstance).GetValidationContract(usedDomainFilter, location);
         if (!wsResult.IsSuccess)
            br.Merge(wsResult);
         return wsResult.Value;
      }

      /// <summary>
      /// Méthode pour (in)valider l'état de la vérification des copies de sauvegardes.
      /// </summary>
      /// <param name="domainFilter">Informations sur le domaine</param>
      /// <param name="location">Localisation ŕ vérifier ou invalider. Si null, vérifie ou invalide pour toutes les localisations.</param>
      /// <param name="br">Résultat de l'opération.</param>
      public void SetValidationContract(DomainFilter domainFilter, BackupLocation location, out BusinessResult br)
      {
         br = new BusinessResult();
         DomainFilter usedDomainFilter = domainFilter;
         BackupFilter backupFilter;
         // A null location applies the change to all locations. The boolean returned by the
         // service is not passed on.
         if (domainFilter == null)
         {
            backupFilter = PackageFilter as BackupFilter;
            if (backupFilter != null)
            {
               usedDomainFilter = backupFilter.DomainFilter;
            }
         }

         BusinessResult<Boolean> wsResult = ((IBackupService)this.ServiceInstance).SetValidationContract(usedDomainFilter, location);
         if (!wsResult.IsSuccess)
            br.Merge(wsResult);
      }

      /// <summary>
      /// ETape intermédiaire qui permet de recalculer les infos du filtre en ligne.
      /// </summary>
      /// <param name="packageFilter">Filtre utilisé pour afficher les sauvegardes disponibles.</param>
      /// <returns>Le nouveau filtre avec les informations complétées ou null s'il y a eut un soucis.</returns>
      public BackupFilter CompletPackageFilter(PackageFilter packageFilter)
      {
         BusinessResult PasRes = new BusinessResult();
         BusinessResult<BackupFilter> completResult = ((IBackupService)this.ServiceInstance).CompletPackageFilter(packageFilter);
         // On failure or an empty answer, the given filter is returned as a BackupFilter, or null
         // if it is another kind. The merged errors are not passed to the caller.
         if (!completResult.IsSuccess || completResult.Value == null)
         {
            PasRes.Merge(completResult);
            return packageFilter as BackupFilter;
         }
         else
            return completResult.Value;
      }

      /// <summary>
      /// Indique si parmi les progiciels, il existe un jeu de données avec le nom spécifié selon les informations fournies.
      /// </summary>
      /// <param name="applicationName">Nom de l'application métier.</param>
      /// <param name="idDomain">Identifiant du domaine</param>
      /// <param name="versionBase">Version de base de données</param>
      /// <param name="dataSetLabel">Nom du jeu de données recherché</param>
      /// <returns>Si un jeu de données existe</returns>
      public bool ExistDataBase(string applicationName, Int32 idDomain, Version versionBase, string dataSetLabel)
      {
         var existResult = ((IBackupService)this.ServiceInstance).ExistDataBase(applicationName, idDomain, versionBase, dataSetLabel);
         // The service result is read without checking for success.
         return existResult.Value;
      }
      #endregion Methodes Spécifiques

      #region MP_Backup
      /// <summary>
      /// Méthode renvoyant le fichier ŕ transférer dans le cas classique de sauvegarde.<BR />
      /// Note : Client uniquement.
      /// </summary>
      /// <param name="idProcess">Identifiant du process en cours.</param>
      /// <param name="genArgs">arguments de la génération du backup.</param>
      /// <param name="br">Résultat de l'opération.</param>
      protected override void TransfertBackupToLocal(Guid idProcess, Lanlavik.Data.Backup.GenerateArgs genArgs, BusinessResult br)
      {
         // The configuration is always realigned here, whatever the flag, before any service call
         // in the transfer.
         ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
         BusinessResult wsResult = null;
         var servicedescription = genArgs.ContainerRootDescription as BackupDescription;
         BackupSettings serviceSettings = null;

         //Pour retrouver le délai de conservation il faut récupérer sur le service le paramétrage qui a été utilisé pour établir le parcours des sauvegardes ŕ conserver
         //A la place on récupčre le paramétrage de rotation sur le WCF tout simplement
         if (servicedescription != null)
            serviceSettings = this.GetBackupSettings(new DomainFilter(servicedescription), out wsResult);
         // Without readable settings, five is used as the retention delay.
         int referenceDelay = 5;
         // wsResult is only set when the description is a BackupDescription, so serviceSettings is
         // tested first.
         if (serviceSettings != null && wsResult.IsSuccess)
            referenceDelay = serviceSettings.EndDomainTurnOver;

         BackupFileInfo backupFileInfo;
         // Permet de récupérer la vielle sauvegarde et de positionner les fichiers pour le transfert (Soit dans le dossier temporaire soit sur la copie maitre)...
         string sourcefileName = BackupDescriptionHelper.DetectOldBackup(genArgs, referenceDelay, br, out backupFileInfo, false);
         BusinessResult localwsResult = null;
         // The expired file is deleted and its history marked finalized before the new transfer
         // starts. A later transfer failure does not bring it back.
         if (br.IsSuccess && !String.IsNullOrEmpty(sourcefileName) && File.Exists(sourcefileName))
         {
            File.Delete(sourcefileName);
            UpdateHistory(backupFileInfo, new BackupStatusInfo(true, WorkStateProcessus.Finalized, null), out localwsResult);
         }

         // The transfer can fail, for example for lack of space. That failure ends up in br and is
         // recorded below.
         if (br.IsSuccess)
            //Ici, on peut théoriquement échouer si pas assez de place par exemple !
            base.TransfertBackupToLocal(idProcess, genArgs, br);

         //Marche pour la phase de transfert suite ŕ la récupération ou ŕ la création de l'archive
         br.Merge(localwsResult);
         // On any failure the history entry returned by DetectOldBackup is marked as Error with
         // the whole result attached.
         if (!br.IsSuccess)
         {
            // The variable is reset before reuse, so a stale deletion result is not merged twice.
            localwsResult = null;
            UpdateHistory(backupFileInfo, new BackupStatusInfo(true, WorkStateProcessus.Error, br), out localwsResult);
            br.Merge(localwsResult);
         }
      }
      #endregion MP_Backup

      #endregion Methodes

      /// <summary>
      /// Evčnement levé si le stockage c'est bien déroulé (Historisation).
      /// </summary>
      /// <param name="sender">Sender de l'évčnement.</param>
      /// <param name="e">Arguments de l'évčnement.</param>
      protected override void BackupLocationManager_Stored(object sender, BackupLocationStoredEventArgs e)
      {
         // Only a successful store to a local location goes through the base success handler and
         // is recorded as finalized. Every other case, including a successful store elsewhere, is
         // recorded in history as Error.
         if (e.BR.IsSuccess && e.PackageFileInfo.Location.LocationKind == BackupLocationKind.Local)
         {
            base.BackupLocationManager_Stored(sender, e);
            BusinessResult wsResult = null;
            UpdateHistory(new BackupFileInfo(e.PackageFileInfo.ContainerRootDescription, e.PackageFileInfo.Location, e.PackageFileInfo.FileName), new BackupStatusInfo(false, WorkStateProcessus.Finalized, e.BR), out wsResult);
            e.BR.Merge(wsResult);
         }
         else
         {
            BusinessResult historyUpdateResult = null;
            UpdateHistory(new BackupFileInfo(e.PackageFileInfo.ContainerRootDescription, e.PackageFileInfo.Location, e.PackageFileInfo.FileName), new BackupStatusInfo(true, WorkStateProcessus.Error, e.BR), out historyUpdateResult);
            e.BR.Merge(historyUpdateResult);
         }
         // The result is logged in both branches, after the history update has been merged into
         // it.
         BackupDataProviderBase.AddResultToLog(e.BR);
      }

      /// <summary>
      /// Evčnement levé si le stockage c'est mal déroulé (Historisation).
      /// </summary>
      /// <param name="sender">Sender de l'évčnement.</param>
      /// <param name="e">Arguments de l'évčnement.</param>
      protected override void BackupLocationManagerStoringError(object sender, BackupLocationErrorEventArgs e)
      {
         // The base handler runs before the history update, and the update's result is merged into
         // the event's result.
         base.BackupLocationManagerStoringError(sender, e);
         BusinessResult wsResult = null;
         UpdateHistory(new BackupFileInfo(e.PackageFileInfo.ContainerRootDescription, e.PackageFileInfo.Location, e.PackageFileInfo.FileName), new BackupStatusInfo(true, WorkStateProcessus.Error, e.BR), out wsResult);
         e.BR.Merge(wsResult);
      }
   }
}
