using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.ComponentModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Task;
using Lanlavik.IO;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Progiciel.Windows.Controls.Treatment;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Module permettant d'exporter les informations relatives aux inséminations.
    /// </summary>
    public class ExportBoarAIModule : POExportModule<UIExportBoarAI, UIExportBoarAIView, ExportBoarAIModuleManager>
    {
        /// <summary>
        /// Implémentation Concrète sélectionnée.
        /// </summary>
        private IExportBoarAIImplementation _exportImplementation;
        #region Properties

        /// <summary>
        /// Type de données à exporter.
        /// </summary>
        protected override RepositoryExportDataKind ExportDataKind
        {
            get
            {
                return RepositoryExportDataKind.Boar;
            }
        }

        /// <summary>
        /// Le titre du formulaire.
        /// </summary>
        public string FormTitle
        {
            get
            {
                if (_exportImplementation != null)
                {
                    return _exportImplementation.Title;
                }
                return ApplicationResources.Instance.GetString("Core.Breeding.Boars.Exports.ExportBoarAIForm.FormTitle");
            }
        }

        /// <summary>
        /// Le titre du filtre
        /// </summary>
        public string FilterTitle
        {
            get
            {
                if (_exportImplementation != null)
                {
                    return _exportImplementation.FilterTitle;
                }
                return ApplicationResources.Instance.GetString("Core.Breeding.Boars.Exports.ExportBoarAIFilterControl.Title");
            }
        }
        #endregion

        #region Override Fields

        /// <summary>
        /// Initialisation de l'export.
        /// </summary>
        /// <param name="repositoryExportDataId">Identifiant de l'export à réaliser.</param>
        /// <param name="parameter">Paramètre éventuel.</param>
        /// <returns><c>True</c> si le paramétrage associé à l'export existe, <c>False</c> sinon.</returns>
        public override bool InitializeRepository(Nullable<Guid> repositoryExportDataId, object parameter)
        {
            bool hasBoarAI = false;

            var farmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            var br = ServiceProviderHelper<IBoarService>.Instance.AnyBoarAI(farmId);

            // A failed service call leaves hasBoarAI false, so the module stops without the "no
            // inseminations" message; the business result handling is left to CheckBusinessResult.
            if (CheckBusinessResult(br))
            {
                hasBoarAI = br.Value;
                if (!hasBoarAI)
                {
                    DialogBox.ShowInformation("Core.Breeding.Boars.Exports.Messages.NoBoarAI");
                }
            }

            // Arrêt de l'initialisation si pas d'inséminations.
            if (!hasBoarAI)
            {
                return false;
            }

            // Comportement normal du module.
            return base.InitializeRepository(repositoryExportDataId, parameter);
        }

        /// <summary>
        /// Méthode permettant de récupérer l'item par défaut du filtre.
        /// </summary>
        /// <param name="repositoryExportData">Identifiant de l'export à réaliser.</param>
        /// <param name="parameter">Paramètre éventuel.</param>
        /// <returns>
        /// L'entité par défaut.
        /// </returns>
        protected override UIExportBoarAI LoadDefaultEntity(RepositoryExportData repositoryExportData, object parameter)
        {
            // Récupération de l'implémentation à partir de son nom de classe
            Type type = Type.GetType(repositoryExportData.ImplementationClassName);
            if (type != null)
            {
                // The implementation is built by reflection from the configured class name. It
                // needs a public parameterless constructor, and a type that does not implement
                // IExportBoarAIImplementation leaves the field null and fails on the next line.
                _exportImplementation = Activator.CreateInstance(type) as IExportBoarAIImplementation;
            }
            else
            {
                throw new TypeAccessException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cannot find {0} type", repositoryExportData.ImplementationClassName));
            }

            // Retour de l'entité par défaut.
            return new UIExportBoarAI()
            {
                RepositoryExportKey = repositoryExportData.Key,
                Target = _exportImplementation.Target,
                Filter = _exportImplementation.Filter
            };
        }

        /// <summary>
        /// Récupération des valeurs de l'entité pour le passer au step suivant.
        /// </summary>
        /// <param name="data">Dictionnaire de clef et de valeur.</param>
        protected override void SaveViewValues(Dictionary<string, string> data)
        {
            base.SaveViewValues(data);

            // Cible de l'export
            if (CurrentItem != null && CurrentItem.Target != null)
            {
                // The target view serializes its own state under the Target property name.
                // Data.Add throws if the base class already wrote that key.
                data.Add(UIExportBoarAIView.TargetProperty.Name, (CurrentItem.Target as IExportBoarAIDataTargetView).GetDataForView());
            }
        }

        /// <summary>
        /// Récupération des valeurs dans l'item pour les restituer dans la vue.
        /// </summary>
        /// <param name="data">Dictionnaire de clef et de valeur.</param>
        protected override void LoadViewValues(Dictionary<string, string> data)
        {
            base.LoadViewValues(data);

            // Cible de l'export
            if (data.ContainsKey(UIExportBoarAIView.TargetProperty.Name))
            {
                if (CurrentItem.Target != null)
                {
                    (CurrentItem.Target as IExportBoarAIDataTargetView).InitializeDataFromView(data[UIExportBoarAIView.TargetProperty.Name]);
                }
            }
        }

        /// <summary>
        /// Méthode permettant de savoir si on peut passer à l'étape suivante.
        /// </summary>
        /// <param name="stepId">Identifiant de l'étape active.</param>
        /// <returns>Indique si on peut passer à l'étape suivante.</returns>
        protected override bool OnCanNextExecuted(WizardStepId stepId)
        {
            if (stepId == ExportStep.TargetStep)
            {
                return (CurrentItem.Target as IExportBoarAIDataTargetView).IsValid();
            }
            return base.OnCanNextExecuted(stepId);
        }

        /// <summary>
        /// Méthode permettant de savoir si l'on peut passer à l'étape suivante.
        /// </summary>
        /// <param name="currentStepId">Identifiant de l'étape active que l'on veut quitter.</param>
        /// <returns>Indique si on peut passer à l'étape suivante.</returns>
        protected override bool CanGoToNextStep(WizardStepId currentStepId)
        {
            if (currentStepId == null)
            {
                throw new ArgumentNullException("currentStepId");
            }

            if (currentStepId == ExportStep.TargetStep)
            {
                return (CurrentItem.Target as IExportBoarAIDataTargetView).Check();
            }

            return base.CanGoToNextStep(currentStepId);
        }

        /// <summary>
        /// Méthode permettant d'aller à l'étape suivante.
        /// </summary>
        /// <param name="currentStepId">Identifiant de l'étape active que l'on veut quitter.</param>
        protected override void GoToNextStep(WizardStepId currentStepId)
        {
            if (currentStepId == ExportStep.EditorStep)
            {
                // When the implementation needs no filter, the wizard jumps straight from the
                // editor to the format step.
                GoToStep(_exportImplementation.NeedFilterStep ? ExportStep.FilterStep : ExportStep.FormatStep);
                return;
            }

            if (currentStepId == ExportStep.FormatStep)
            {
                // On passe en mode edition pour forcer une mise a jour/revalidation des
                // données relatives à la cible (ex : password FTP).
                (CurrentItem.Target as IExportBoarAIDataTargetView).Initialize();
            }
            base.GoToNextStep(currentStepId);
        }

        /// <summary>
        /// Méthode executé lors de l'architecture du finish du workflow.
        /// </summary>
        /// <param name="e">Arguments du finish du workflow.</param>
        protected override void OnCancel(WizardFinishEventArgs e)
        {
            base.OnCancel(e);

            // Les données de l'étape courante ont déjà été supprimées.
            // Mais on est sur l'étape target, il faut donc supprimer les données des étapes précédentes.
            if ((WizardManager.CurrentStep != null) && (WizardManager.CurrentStep.Id == ExportStep.TargetStep))
            {
                // On supprime les données de format.
                if (!(GuidHelper.IsNullOrEmpty(CurrentItem.TreatmentReportId)))
                {
                    ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(CurrentItem.TreatmentReportId, POTreatmentType.BoarAI, TreatmentState.Cancelled);
                }
            }
        }

        #endregion

        #region Méthode de format

        /// <summary>
        /// Gets the asynchronous format task executor.
        /// </summary>
        /// <value>
        /// The asynchronous format task executor.
        /// </value>
        protected override DoWorkEventHandler ExecuteFormatTask
        {
            get
            {
                return FormatTaskAsync;
            }
        }

        /// <summary>
        /// Méthode permettant de lancer l'execution du format asynchrone.
        /// </summary>
        /// <param name="sender">Évènement du DoWork asynchrone.</param>
        /// <param name="e">Paramètres du DoWork asynchrone.</param>
        private void FormatTaskAsync(object sender, DoWorkEventArgs e)
        {
            // BackgroundWorker for progress.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            // Create BusinessResult for Async Task.
            BusinessResult<UIExportBoarAIFormatTaskResult> br = new BusinessResult<UIExportBoarAIFormatTaskResult>();
            br.Value = new UIExportBoarAIFormatTaskResult();

            ExportBoarAIFormatDataForAsyncTask param = e.Argument as ExportBoarAIFormatDataForAsyncTask;

            // Création d'un rapport de traitement
            var brTr = ServiceProviderHelper<IPOTreatmentReportService>.Instance.CreateTreatmentReport(param.UserName, param.ComputerName, param.ExportImplementation.TreatmentReportTitle, POTreatmentType.BoarAI);
            br.Merge(brTr);
            if (br.IsSuccess)
            {
                // The report id goes into the result before any later step can fail, so
                // OnEndFormatTask can store it and a later cancel can still close the report.
                br.Value.TreatmentReportId = brTr.Value;
                // Progression.
                backgroundWorker.ReportProgress(0, new ProgressReportData() { ResourceId = "Core.Breeding.Boars.Exports.ExportBoarAIFormatControl.ProgressFormat" });
                // Fixed five-second pause after the treatment report is created, before any data
                // is requested; it delays every export, queued or streamed.
                Thread.Sleep(5000);
            }

            if (br.IsSuccess)
            {
                // IsFAH is true for ASP and FAH hosting, as set in GetDataForFormatTask. There the
                // export runs as a queued task polled below; otherwise the data is streamed
                // directly from the service.
                if (param.IsFAH)
                {
                    // Partie Asynchrone : on ajoute le task dans la queue task.
                    AddTaskInQueueParameters task = new AddTaskInQueueParameters();
                    task.LaunchingCommand = ".\\PO.Application.exe";
                    task.LaunchingParameters = "/novisual";
                    // The token carries the user, the client and the current tick count, so two
                    // exports started by the same user get different tokens.
                    task.Token = string.Format(System.Globalization.CultureInfo.InvariantCulture, "UserId={0};ClientId={1};Timestamp={2}", param.UserId, param.ClientId, DateTime.Now.Ticks);
                    task.OwnerId = Guid.Empty;
                    task.OwnerInfos = string.Empty;
                    task.TaskId = POTask.ExportBoarAI;
                    task.DomainId = param.DomainId;
                    task.Priority = TaskPriority.Low;

                    ExportBoarAITaskParameter parameter = new ExportBoarAITaskParameter();
                    parameter.RepositoryId = param.RepositoryExportKey;
                    // The farm comes from the current navigation context on the worker thread; a
                    // missing farm becomes Guid.Empty rather than an error.
                    parameter.FarmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
                    parameter.TreatmentReportId = br.Value.TreatmentReportId;

                    ExportBoarAITask exportTask = new ExportBoarAITask();
                    exportTask.Task = task;
                    exportTask.Parameter = parameter;

                    // The parameter travels as a serialized string because the queued task runs in
                    // a separate "/novisual" process that cannot share this object; its type must
                    // stay serializable by SerializerHelper.
                    var ebr = ServiceProviderHelper<IPOTaskService>.Instance.AddTaskInQueue(exportTask.Task, SerializerHelper.Serialize(typeof(ExportBoarAITaskParameter), exportTask.Parameter));
                    br.Merge(ebr);
                    if (br.IsSuccess)
                    {
                        exportTask.TaskQueueId = ebr.Value;
                    }
                    // Polling.
                    if (br.IsSuccess)
                    {
                        // Polls once per second until the queued task is Terminated, in Error or
                        // Deleted, or a service call fails. A cancel only removes the task while it
                        // is still Pending or Waiting; once running, the loop keeps polling until
                        // the task ends on its own.
                        do
                        {
                            // Click à TimeOut
                            if (backgroundWorker.CancellationPending)
                            {
                                e.Cancel = true;
                                backgroundWorker.ReportProgress(0, new ProgressReportData() { ResourceId = "Core.Breeding.Boars.Exports.ExportBoarAIFormatControl.CancelFormat" });
                                if ((exportTask.TaskStatus == QueueTaskStatus.Pending) || (exportTask.TaskStatus == QueueTaskStatus.Waiting))
                                {
                                    var cancelBr = ServiceProviderHelper<IPOTaskService>.Instance.CancelTask(exportTask.Task.TaskId, exportTask.TaskQueueId);
                                    br.Merge(cancelBr);
                                    if (br.IsSuccess)
                                    {
                                        exportTask.TaskStatus = QueueTaskStatus.Deleted;
                                    }
                                }
                            }
                            // Wait 1s
                            Thread.Sleep(1000);

                            // Terminated, Error and Deleted are final states, so the status is not
                            // queried again once one is reached; a failed status query ends the
                            // loop through br.IsSuccess.
                            if ((exportTask.TaskStatus != QueueTaskStatus.Terminated) && (exportTask.TaskStatus != QueueTaskStatus.Error) && (exportTask.TaskStatus != QueueTaskStatus.Deleted))
                            {
                                var taskStatusBr = ServiceProviderHelper<ITaskManagerService>.Instance.GetQueueTaskStatus(exportTask.TaskQueueId);
                                br.Merge(taskStatusBr);

                                if (br.IsSuccess)
                                {
                                    exportTask.TaskStatus = taskStatusBr.Value;
                                }
                            }
                            if (!backgroundWorker.CancellationPending)
                            {
                                // Progression
                                backgroundWorker.ReportProgress(0, new ProgressReportData() { ResourceId = "Core.Breeding.Boars.Exports.ExportBoarAIFormatControl.ProgressFormat" });
                            }
                        } while (br.IsSuccess && (exportTask.TaskStatus != QueueTaskStatus.Deleted) && (exportTask.TaskStatus != QueueTaskStatus.Error) && (exportTask.TaskStatus != QueueTaskStatus.Terminated));
                    }

                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;

                        // On tente de supprimer les données créées
                        // On supprime seulement les données puisqu'on va récupérer l'erreur dans le Process Panel
                        if (exportTask.TaskStatus == QueueTaskStatus.Deleted)
                        {
                            ServiceProviderHelper<IExportDataService>.Instance.DeleteData(exportTask.TaskQueueId);
                        }
                    }

                    // A Terminated task succeeded and its data is loaded below; its error entry
                    // is not read, as reading it deletes the stored data. A task that ends
                    // otherwise failed: its stored error text is reported, else the generic message.
                    if (br.IsSuccess && (!backgroundWorker.CancellationPending) && (exportTask.TaskStatus != QueueTaskStatus.Terminated))
                    {
                        // On récupère le message d'erreur
                        BusinessResult<string> errBr = ServiceProviderHelper<IExportDataService>.Instance.LoadErrorData(exportTask.TaskQueueId);
                        br.Merge(errBr);

                        if (!string.IsNullOrEmpty(errBr.Value))
                        {
                            br.AddError(BusinessErrorKindsCore.Export.ExportTaskFailedError, errBr.Value);
                        }
                        else
                        {
                            br.AddError(BusinessErrorKindsCore.Export.ExportTaskFailedError, "Core.Breeding.Boars.Exports.Messages.ExportTaskFailed");
                        }
                    }

                    if (br.IsSuccess && (!backgroundWorker.CancellationPending))
                    {
                        // Progression.
                        backgroundWorker.ReportProgress(0, new ProgressReportData() { ResourceId = "Core.Breeding.Boars.Exports.ExportBoarAIFormatControl.ProgressLoad" });
                        var lb = ServiceProviderHelper<IExportDataServiceStreaming>.Instance.LoadData(new ExportDataLoadParameter() { ExportId = exportTask.TaskQueueId });
                        br.Merge(lb.Br);
                        if (br.IsSuccess)
                        {
                            string stream = string.Empty;
                            using (StreamReader reader = new StreamReader(lb.Stream))
                            {
                                stream = reader.ReadToEnd();
                            }
                            // Décompression des données.
                            br.Value.Data = GZipStream.UncompressString(Convert.FromBase64String(stream));
                            lb.Stream.Close();
                        }
                    }
                }
                else
                {
                    // Annulation
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        // Progression.
                        backgroundWorker.ReportProgress(0, new ProgressReportData() { ResourceId = "Core.Breeding.Boars.Exports.ExportBoarAIFormatControl.CancelFormat" });
                    }
                    else
                    {
                        // Asynchrone : envoi des parametres au service.
                        var exebr = ServiceProviderHelper<IExportBoarAIServiceStreaming>.Instance.LoadData(new ExportBoarAILoadStreamingParameter()
                        {
                            FarmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault(),
                            RepositoryExportKey = param.RepositoryExportKey,
                            TreatmentReportId = br.Value.TreatmentReportId
                        });
                        br.Merge(exebr.Br);
                        if (br.IsSuccess)
                        {
                            using (StreamReader reader = new StreamReader(exebr.Stream))
                            {
                                br.Value.Data = reader.ReadToEnd();
                            }
                            exebr.Stream.Close();
                        }

                        // Progression.
                        if (!backgroundWorker.CancellationPending)
                        {
                            backgroundWorker.ReportProgress(0, new ProgressReportData() { ResourceId = "Core.Breeding.Boars.Exports.ExportBoarAIFormatControl.ProgressFormat" });
                        }
                    }
                }
            }

            // A cancel arriving after a successful run still closes the treatment report as
            // Cancelled, so the report is never left open. When br has already failed, the report
            // is not closed here.
            if (br.IsSuccess && (backgroundWorker.CancellationPending))
            {
                // Annulation
                e.Cancel = true;

                // Terminaison du rapport de traitement
                if (!(GuidHelper.IsNullOrEmpty(br.Value.TreatmentReportId)))
                {
                    br.Merge(ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(br.Value.TreatmentReportId, POTreatmentType.BoarAI, TreatmentState.Cancelled));
                }
            }

            e.Result = br;
        }

        /// <summary>
        /// Récupération des données nécessaires à l'execution du Task.
        /// </summary>
        /// <returns>Entité de travail du Task.</returns>
        protected override object GetDataForFormatTask()
        {
            ExportBoarAIFormatDataForAsyncTask task = new ExportBoarAIFormatDataForAsyncTask();
            task.ClientId = ClientContext.Current.ClientId;
            task.DomainId = ClientContext.Current.DomainId;
            task.UserId = ClientContext.Current.UserId;
            task.ExportImplementation = _exportImplementation;
            task.RepositoryExportKey = CurrentItem.RepositoryExportKey;
            task.Filter = CurrentItem.Filter.UpdatingEntity;
            // The hosting type is read on the UI thread and passed to the worker, so the format
            // branch is fixed when the task starts.
            task.IsFAH = ServiceApplicationConfigurationHelper.HostingType == HostingType.ASP || ServiceApplicationConfigurationHelper.HostingType == HostingType.FAH;
            task.UserName = ClientContext.Current.AuthenticatedUser.Login;
            task.ComputerName = Environment.MachineName;
            return task;
        }

        /// <summary>
        /// Méthode permettant de traiter les messages de progressions.
        /// </summary>
        /// <param name="e">Evénement de progression.</param>
        protected override void OnProgressChangedFormat(ProgressChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Mise à jour de l'item courant.
            if (e.UserState != null && e.UserState is ProgressReportData)
            {
                ProgressReportData progressReport = e.UserState as ProgressReportData;
                if (progressReport != null)
                {
                    CurrentItem.BeginEdit();
                    CurrentItem.ProgressFormatLabel = ApplicationResources.Instance.GetString(progressReport.ResourceId, progressReport.Parameters);
                }
            }
        }

        /// <summary>
        /// Formatted data kept between the format step and the send step; GetDataForSendTask copies
        /// it into the send parameter. It stays null when formatting failed.
        /// </summary>
        private string _formatData;

        /// <summary>
        /// Méthode permettant de traiter la fin du format asynchrone.
        /// </summary>
        /// <param name="e">Evénement de fin d'execution.</param>
        /// <returns><c>True</c> si ok pour passer à l'étape suivante.</returns>
        protected override bool OnEndFormatTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            bool nextStep = true;
            BusinessResult br = new BusinessResult();
            // Error
            if (e.Error != null)
            {
                br.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
            }
            // Cancel
            else if (e.Cancelled)
            {
                nextStep = false;

                // Retour à l'étape en cours pour modification ou validation.
                if (_exportImplementation.NeedFilterStep)
                {
                    GoToStep(ExportStep.FilterStep);
                }
                else
                {
                    base.CancelEdit();
                    // Fermeture de la fenêtre.
                    WizardManager.Stop();
                }
            }
            else if (e.Result != null) // Succès
            {
                BusinessResult<UIExportBoarAIFormatTaskResult> ret = e.Result as BusinessResult<UIExportBoarAIFormatTaskResult>;
                br.Merge(ret);

                CurrentItem.BeginEdit();
                // The report id is stored even when the task failed, so OnCancel from the target
                // step and the report command can still find it.
                CurrentItem.TreatmentReportId = ret.Value.TreatmentReportId;
                if (br.IsSuccess)
                {
                    // Sauvegarde du data pour le send
                    _formatData = ret.Value.Data;
                }
            }

            if (!br.IsSuccess)
            {
                nextStep = false;

                CurrentItem.BeginEdit();
                CurrentItem.IsError = true;
                CurrentItem.ErrorMessage = br.GetAllViolationMessages();

                // Affichage de l'erreur
                GoToStep(ExportStep.ReportStep);
            }

            return nextStep;
        }
        #endregion

        #region Méthode d'envoi

        /// <summary>
        /// Gets the asynchronous send task executor.
        /// </summary>
        /// <value>
        /// The asynchronous send task executor.
        /// </value>
        protected override DoWorkEventHandler ExecuteSendTask
        {
            get
            {
                return SendTaskAsync;
            }
        }

        /// <summary>
        /// Méthode permettant de lancer l'execution de l'envoi asynchrone.
        /// </summary>
        /// <param name="sender">Évènement du DoWork asynchrone.</param>
        /// <param name="e">Paramètres du DoWork asynchrone.</param>
        private void SendTaskAsync(object sender, DoWorkEventArgs e)
        {
            // BackgroundWorker for progress.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            ExportBoarAISendDataForAsyncTask param = e.Argument as ExportBoarAISendDataForAsyncTask;

            // The site number is empty when the farm has no main production unit; each
            // implementation decides how to handle that.
            BusinessResult br = param.ExportImplementation.SendData(param.ExportSendParameter, param.SiteNumber);

            // A successful send that was cancelled leaves the treatment report open and records no
            // history. A failed send always closes the report as Failed, even when a cancel was
            // requested.
            if (br.IsSuccess && backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                // Fermeture du report
                TreatmentState state = TreatmentState.Successful;
                // Failure takes precedence over warnings; violations on a successful result give
                // SuccessfulWithWarning.
                if (!br.IsSuccess)
                {
                    state = TreatmentState.Failed;
                }
                else if (br.HasViolations())
                {
                    state = TreatmentState.SuccessfulWithWarning;
                }
                br.Merge(ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(param.TreatmentReportId, POTreatmentType.BoarAI, state));

                // Sauvegarde de l'historique d'export
                Guid farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
                // Export history is recorded for the current farm only, with the current local
                // time.
                br.Merge(ServiceProviderHelper<IExportDataService>.Instance.UpdateLastExportDataHistory(param.RepositoryExportKey, new List<Guid>() { farmId }, DateTime.Now, null, null));
            }

            e.Result = br;
        }

        /// <summary>
        /// Récupération des données nécessaires à l'execution du Task.
        /// </summary>
        /// <returns>Entité de travail du Task.</returns>
        protected override object GetDataForSendTask()
        {
            ExportBoarAISendParameter sendParameter = (CurrentItem.Target as IExportBoarAIDataTargetView).GetSendParameter();
            sendParameter.FormatData = _formatData;

            ExportBoarAISendDataForAsyncTask task = new ExportBoarAISendDataForAsyncTask()
            {
                SiteNumber = string.Empty,
                ExportImplementation = _exportImplementation,
                ExportSendParameter = sendParameter,
                TreatmentReportId = CurrentItem.TreatmentReportId,
                RepositoryExportKey = CurrentItem.RepositoryExportKey
            };

            POContext farmContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            BusinessResult<Farm> brFarm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(farmContext, farmContext.FarmId.GetValueOrDefault());
            if ((brFarm.IsSuccess) && (brFarm.Value != null))
            {
                // Uses the site number of the first production unit flagged as main; if loading
                // the farm fails, the site number stays empty rather than blocking the send.
                var mainPU = brFarm.Value.ProductionUnits.FirstOrDefault(pu => pu.IsMain);
                if (mainPU != null)
                {
                    task.SiteNumber = mainPU.SiteNumber;
                }
            }

            return task;
        }

        /// <summary>
        /// Méthode permettant de traiter la fin de l'envoi asynchrone.
        /// </summary>
        /// <param name="e">Evénement de fin d'execution.</param>
        /// <returns><c>True</c> si ok pour passer à l'étape suivante.</returns>
        protected override bool OnEndSendTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            BusinessResult br = new BusinessResult();
            bool nextStep = true;

            // Error
            if (e.Error != null)
            {
                br.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
            }
            // Cancel
            else if (e.Cancelled)
            {
                nextStep = false;

                // After a cancelled send the wizard returns to the target step so the target can
                // be changed and the send retried.
                GoToStep(ExportStep.TargetStep);
            }
            else if (e.Result != null) // Succès
            {
                br.Merge(e.Result as BusinessResult);
            }

            if (!br.IsSuccess)
            {
                CurrentItem.BeginEdit();
                CurrentItem.IsError = true;
                CurrentItem.ErrorMessage = br.GetAllViolationMessages();
            }

            return nextStep;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Commande d'affichage du rapport de traitement.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIExportBoarAI>>.ViewCommandProperty<ExportBoarAIModule> ShowReportCommandProperty = new ViewBase<ItemOfEntity<UIExportBoarAI>>.ViewCommandProperty<ExportBoarAIModule>("ShowReportCommand", ShowReportCommandProperty_Execute);

        /// <summary>
        /// Commande permettant d'afficher le rapport de traitement de l'export.
        /// </summary>
        public ViewCommand ShowReportCommand
        {
            get
            {
                return GetValue<ViewCommand>(ShowReportCommandProperty);
            }
        }

        /// <summary>
        /// La méthode permettant d'exécuter la commande d'affichage du rapport de traitement.
        /// </summary>
        /// <param name="sender">L'origine de la commande '<c>Nullable</c>'.</param>
        /// <param name="e">Paramètre de l'évènement.</param>
        private static void ShowReportCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ExportBoarAIModule> e)
        {
            // Wait Cursor
            Wait.ShowWaitStatus();

            TreatmentReportResponse response = null;
            TreatmentReportParameters reportParameters = new TreatmentReportParameters();
            TreatmentReport report = new TreatmentReport() { DomainId = ClientContext.Current.DomainId, Id = e.EntityView.CurrentItem.TreatmentReportId };
            // The report is looked up by id together with the BoarAI treatment type, which must
            // match the type used when the report was created.
            report.TreatmentType = new TreatmentType() { Id = (short)EnumHelper.GetNumericValue(POTreatmentType.BoarAI) };

            reportParameters.TreatmentReports = new List<TreatmentReport>() { report };

            using (StreamResponse streamResponse = ServiceProviderHelper<ITreatmentReportService>.Instance.Load(reportParameters))
            {
                if (streamResponse.Br.IsSuccess)
                {
                    response = new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(streamResponse.Stream) as TreatmentReportResponse;
                }
            }

            if (response != null && !EnumerableHelper.IsNullOrEmpty(response.TreatmentReports))
            {
                // Only the first returned report is shown; an empty or failed response shows
                // nothing, without any message.
                TreatmentDetailForm.ShowDialog(new TreatmentDetailParameters() { TreatmentReport = response.TreatmentReports[0] });
            }
        }
        #endregion

        /// <summary>
        /// Classe de transfert de paramètres du Format du Product.
        /// </summary>
        private class ExportBoarAIFormatDataForAsyncTask
        {
            /// <summary>
            /// Gets or sets le clientId
            /// </summary>
            /// <value>
            /// The client id.
            /// </value>
            public string ClientId
            {
                get;
                set;
            }

            /// <summary>
            /// Gets le domainId
            /// </summary>
            /// <value>
            /// The domain id.
            /// </value>
            public int DomainId
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets l'UserId.
            /// </summary>
            /// <value>
            /// The user id.
            /// </value>
            public string UserId
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the export.
            /// </summary>
            /// <value>
            /// The export.
            /// </value>
            public IExportBoarAIImplementation ExportImplementation
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the repository export key.
            /// </summary>
            /// <value>
            /// The repository export key.
            /// </value>
            public RepositoryConceptEntityKey RepositoryExportKey
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the filter.
            /// </summary>
            /// <value>
            /// The filter.
            /// </value>
            public ExportDataFilter Filter
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets a value indicating whether this instance is FAH.
            /// </summary>
            /// <value>
            /// <c>true</c> if this instance is FAH; otherwise, <c>false</c>.
            /// </value>
            public bool IsFAH
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the name of the user used to launch the treatment.
            /// </summary>
            /// <value>
            /// The name of the user.
            /// </value>
            public string UserName
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the name of the computer used to launch the treatment.
            /// </summary>
            /// <value>
            /// The name of the computer.
            /// </value>
            public string ComputerName
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Classe de transfert de paramètres du Send du Product.
        /// </summary>
        private class ExportBoarAISendDataForAsyncTask
        {
            /// <summary>
            /// Gets or sets the site number.
            /// </summary>
            /// <value>
            /// The site number.
            /// </value>
            public string SiteNumber
            {
                get;
                set;
            }

            /// <summary>
            /// Implémentation Concrète sélectionnée.
            /// </summary>
            public IExportBoarAIImplementation ExportImplementation
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the treatment report id.
            /// </summary>
            /// <value>
            /// The treatment report id.
            /// </value>
            public Guid TreatmentReportId
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the repository export key.
            /// </summary>
            /// <value>
            /// The repository export key.
            /// </value>
            public RepositoryConceptEntityKey RepositoryExportKey
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the export send parameter.
            /// </summary>
            /// <value>
            /// The export send parameter.
            /// </value>
            public ExportBoarAISendParameter ExportSendParameter
            {
                get;
                set;
            }
        }
    }
}
