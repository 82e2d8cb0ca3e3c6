/*
 * Runs a wizard that exports deliveries to a genetic programme. LoadDefaultEntity creates the
 * export implementation by reflection from the repository's class name and seeds the current item,
 * and the step overrides route the wizard and validate the target view. Formatting runs
 * FormatTaskAsync on a background worker. It opens a treatment report, then either queues one
 * server task per format data item and polls them, or streams each item directly, and
 * OnEndFormatTask keeps the results in _formatDatas. Sending reuses _formatDatas with the target
 * view's send parameter. It ends the treatment report and records export history, so formatting
 * must succeed before the send step runs.
 */
namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.ComponentModel;

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.Task;
    using Lanlavik.Windows.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Tasks;
    using Lanlavik.Porc.Core.Common.TreatmentReports;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Common.ExportDatas;
    using Progiciel.Task;
    using Lanlavik.Porc.Core.Common.Repositories;
    using global::Ionic.Zlib;


    /// <summary>
    /// Module d'export des livraisons vers les programmes génétiques
    /// </summary>
    public class ExportDeliveryModule : POExportModule<UIExportDelivery, ExportDelivery.UIExportDeliveryView, ExportDeliveryModuleManager> {
        /// <summary>
        /// Implémentation de l'export
        /// </summary>
        private IExportGeneticImplementation _exportImplementation;
        /// <summary>
        /// Liste des valeurs de FormatData 
        /// </summary>
        private List<ExportDeliveryFormatData> _formatDatas;

        /// <summary>
        /// Type de données pour l'instanciation du service d'export
        /// </summary>
        protected override RepositoryExportDataKind ExportDataKind {
            get {
                return RepositoryExportDataKind.Delivery;
            }
        }

        /// <summary>
        /// Titre de la fenêtre du wizard
        /// </summary>
        public string FormTitle {
            get {
                // Falls back to the resource title until LoadDefaultEntity has created an
                // implementation.
                if (_exportImplementation != null) {
                    return _exportImplementation.Title;
                }
                return Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Exports.Deliveries.ExportDeliveryForm.FormTitle");
            }
        }

        /// <summary>
        /// Titre de la feuille de filtre
        /// </summary>
        public string FilterTitle {
            get {
                // Stays empty until an implementation exists, so the filter sheet has no title
                // before the entity is loaded.
                if (_exportImplementation != null) {
                    return _exportImplementation.FilterTitle;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Initialise le référentiel de l'export
        /// </summary>
        /// <param name="repositoryExportDataId">Id du référentiel d'export</param>
        /// <param name="parameter">Paramètre de l'export</param>
        /// <returns>Retourne True si l'initialisation du référentiel a réussie, sinon retourne False</returns>
        public override bool InitializeRepository(Guid? repositoryExportDataId, object parameter) {
            return base.InitializeRepository(repositoryExportDataId, parameter);
        }

        /// <summary>
        /// Chargement des données par défaut de l'entité courante de l'export
        /// </summary>
        /// <param name="parameter">Paramètre de l'export</param>
        /// <param name="repositoryExportData">Donnée par défaut du référentiel d'export</param>
        /// <returns>Retourne l'entity chargée</returns>
        protected override UIExportDelivery LoadDefaultEntity(RepositoryExportData repositoryExportData, object parameter) {
            // Type.GetType resolves an assembly-qualified name, or a type in the calling assembly
            // or mscorlib. A null result means the configured class cannot be loaded, and the
            // export stops with TypeAccessException.
            Type type = Type.GetType(repositoryExportData.ImplementationClassName);
            if (type != null) {
                // Activator.CreateInstance needs a public parameterless constructor. The instance
                // is kept in a field because every later step, from titles to formatting and
                // sending, goes through it.
                _exportImplementation = Activator.CreateInstance(type) as IExportGeneticImplementation;
            } else {
                throw new TypeAccessException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Cannot find {0} type", repositoryExportData.ImplementationClassName));
            }

            // Target and Filter come from the implementation, so each implementation supplies its
            // own target view and filter entity.
            UIExportDelivery uiExportDelivery = new UIExportDelivery {
                RepositoryExportKey = repositoryExportData.Key,
                Target = _exportImplementation.Target,
                Filter = _exportImplementation.Filter,
            };

            // A boxed Guid parameter marks a single-delivery export. Any other parameter leaves
            // DeliveryId unset, and the export works from the filter instead.
            if (parameter is Guid) {
                uiExportDelivery.DeliveryId = (Guid)parameter;
            }

            return uiExportDelivery;
        }

        /// <summary>
        /// Remplit les données à partir de la vue
        /// </summary>
        /// <param name="data">Données sous forme chaine de caractère</param>
        protected override void SaveViewValues(Dictionary<string, string> data) {
            base.SaveViewValues(data);
            // The target's state is stored as one string under the Target property name, the same
            // key LoadViewValues reads back. Nothing is added when there is no current item or no
            // target.
            if (CurrentItem != null && CurrentItem.Target != null) {
                data.Add(ExportDelivery.UIExportDeliveryView.TargetProperty.Name, (CurrentItem.Target as ExportDelivery.IExportDeliveryDataTargetView).GetDataForView());
            }
        }

        /// <summary>
        /// Charge les données vers la vue
        /// </summary>
        /// <param name="data">Données sous forme chaine de caractère</param>
        protected override void LoadViewValues(Dictionary<string, string> data) {
            base.LoadViewValues(data);
            // Restores only when that key was saved and a target exists, so saved values from a
            // run without a target are ignored.
            if (data.ContainsKey(ExportDelivery.UIExportDeliveryView.TargetProperty.Name) && CurrentItem.Target != null) {
                (CurrentItem.Target as ExportDelivery.IExportDeliveryDataTargetView).InitializeDataFromView(data[ExportDelivery.UIExportDeliveryView.TargetProperty.Name]);
            }
        }

        /// <summary>
        /// Indique si la commande suivant est disponible pour l'étape
        /// </summary>
        /// <param name="stepId">Id de l'étape de notre wizard</param>
        protected override bool OnCanNextExecuted(WizardStepId stepId) {
            // On the target step, enabling Next depends only on the target view's IsValid. Every
            // other step uses the base rule.
            if (stepId == ExportStep.TargetStep) {
                return (CurrentItem.Target as ExportDelivery.IExportDeliveryDataTargetView).IsValid();
            }
            return base.OnCanNextExecuted(stepId);
        }

        /// <summary>
        /// Indique si l'on peut passer à l'étape suivante
        /// </summary>
        protected override bool CanGoToNextStep(WizardStepId currentStepId) {
            if (currentStepId == null) {
                throw new ArgumentNullException("currentStepId");
            }

            // Check on the target view gates the actual move off the target step. It is separate
            // from IsValid, which only enables the command.
            if (currentStepId == ExportStep.TargetStep) {
                return (CurrentItem.Target as ExportDelivery.IExportDeliveryDataTargetView).Check();
            }

            return base.CanGoToNextStep(currentStepId);
        }

        /// <summary>
        /// Passage sur l'étape suivante d'index
        /// </summary>
        protected override void GoToNextStep(WizardStepId currentStepId) {
            if (currentStepId == ExportStep.EditorStep) {
                // With a single delivery the filter does not apply, so leaving the editor step is
                // handled as if leaving the filter step. The early return keeps the base call from
                // advancing a second time.
                if (CurrentItem.DeliveryId != null) {
                    GoToNextStep(ExportStep.FilterStep);
                    return;
                }
            } else if (currentStepId == ExportStep.FormatStep) {
                // Leaving the format step passes the single delivery, or the deliveries of the
                // format data when the export is selected by filter.
                List<Guid> ids = new List<Guid>();
                // A single delivery is passed alone. Otherwise the ids of all format data are
                // flattened, e.g. items holding {A, B} and {C} give [A, B, C] to the target view.
                if (CurrentItem.DeliveryId != null) {
                    ids.Add(CurrentItem.DeliveryId.Value);
                } else {
                    ids.AddRange(_formatDatas.SelectMany(item => item.DeliveryIds));
                }
                (CurrentItem.Target as ExportDelivery.IExportDeliveryDataTargetView).Initialize(ids);
            }

            // Reached for every step except the editor step of a single-delivery export, which was
            // redirected above.
            base.GoToNextStep(currentStepId);
        }

        /// <summary>
        /// Action lorsque l'on annule l'export
        /// </summary>
        protected override void OnCancel(WizardFinishEventArgs e) {
            base.OnCancel(e);

            // A treatment report id exists only once formatting has run. It is therefore ended as
            // Cancel only when cancelling from the target step and OnEndFormatTask has stored an
            // id.
            if (WizardManager.CurrentStep != null) {
                if (WizardManager.CurrentStep.Id == ExportStep.TargetStep) {
                    if (!CurrentItem.TreatmentReportId.IsNullOrEmpty()) {
                        ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(CurrentItem.TreatmentReportId, POTreatmentType.ExportDelivery, Progiciel.Data.Treatment.TreatmentState.Cancel);
                    }
                }
            }
        }

        /// <summary>
        /// Evènement pour l'export
        /// </summary>
        protected override DoWorkEventHandler ExecuteFormatTask {
            get {
                // FormatTaskAsync casts e.Argument to the object built by GetDataForFormatTask, so
                // the two must stay paired.
                return new DoWorkEventHandler(FormatTaskAsync);
            }
        }

        

        /// <summary>
        /// Execute le formatage des données de manière asynchrone
        /// </summary>
        private void FormatTaskAsync(object sender, DoWorkEventArgs e) {
            // Runs off the UI thread. It works from the snapshot in e.Argument and reports
            // progress through ReportProgress, while UI state changes happen in
            // OnProgressChangedFormat and OnEndFormatTask.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            // Every service result is merged into this one result. The first failure turns
            // IsSuccess false, and each later stage is skipped by its own IsSuccess check.
            BusinessResult<UIExportDeliveryFormatTaskResult> taskResult = new BusinessResult<UIExportDeliveryFormatTaskResult>();
            taskResult.Value = new UIExportDeliveryFormatTaskResult();

            ExportDeliveryFormatDataForAsyncTask data = e.Argument as ExportDeliveryFormatDataForAsyncTask;

            List<ExportGeneticTask> exportGeneticTasks = null;
            List<ExportGeneticFormatData> formatDatas = null;

            // The report is created first so its id can be given to queued tasks or streaming
            // loads, then ended on cancel or by the send task.
            BusinessResult<Guid> createTreatmentReportResult = ServiceProviderHelper<IPOTreatmentReportService>.Instance.CreateTreatmentReport(data.UserName, data.ComputerName, data.ExportImplementation.TreatmentReportTitle, POTreatmentType.ExportDelivery);
            taskResult.Merge(createTreatmentReportResult);

            if (taskResult.IsSuccess) {
                taskResult.Value.TreatmentReportId = createTreatmentReportResult.Value;

                // GetFormatSteps splits the work into format data items from the delivery ids and
                // the filter. Each item becomes one queued task or one streaming load below.
                formatDatas = data.ExportImplementation.GetFormatSteps(data.DeliveryIds, data.Filter);

                backgroundWorker.ReportProgress(0, new ProgressReportData {
                    ResourceId = "Core.Genetic.Exports.Deliveries.ExportDeliveryFormatControl.ProgressFormat",
                });
            }

            if (taskResult.IsSuccess) {
                // IsFAH is true for Multi or Web hosting, as set in GetDataForFormatTask.
                // Formatting then runs as queued server tasks rather than direct streaming calls.
                if (data.IsFAH) {
                    exportGeneticTasks = new List<ExportGeneticTask>();
                    foreach (ExportGeneticFormatData item in formatDatas) {
                        // Items that are not ExportDeliveryFormatData get no task and no output.
                        ExportDeliveryFormatData exportDeliveryFormatData = item as ExportDeliveryFormatData;
                        if (exportDeliveryFormatData != null) {

                            // The token joins user id, client id and the current tick count, e.g.
                            // "UserId=u1;ClientId=c1;Timestamp=" followed by the ticks, so two
                            // launches by the same user differ.
                            AddTaskInQueueParameters parameters = new AddTaskInQueueParameters {
                                LaunchingCommand = @".\PO.Application.exe",
                                LaunchingParameters = "/novisual",
                                Token = string.Format(System.Globalization.CultureInfo.InvariantCulture, "UserId={0};ClientId={1};Timestamp={2}", data.UserId, data.ClientId, DateTime.Now.Ticks),
                                OwnerId = Guid.Empty,
                                OwnerInfos = "",
                                TaskId = POTask.ExportDelivery,
                                DomainId = data.DomainId,
                                Priority = TaskPriority.Normal,
                            };

                            // Each task parameter carries only its item's delivery ids plus the
                            // shared treatment report id, so every queued task formats its own
                            // subset.
                            ExportGeneticTaskParameter exportDeliveryTaskParameter = new ExportGeneticTaskParameter {
                                FarmGroupId = data.FarmGroupId,
                                FarmId = data.FarmId,
                                DeliveryIds = exportDeliveryFormatData.DeliveryIds,
                                RepositoryId = data.RepositoryExportKey,
                                TreatmentReportId = taskResult.Value.TreatmentReportId,
                                SpecificationId = data.SpecificationId,
                            };

                            ExportGeneticTask task = new ExportGeneticTask {
                                Task = parameters,
                                Parameter = exportDeliveryTaskParameter,
                            };

                            exportGeneticTasks.Add(task);

                            // The parameter is serialized to a string and queued with the launch
                            // settings. The returned Guid is the queue id later used for status
                            // polling, cancelling, loading and deleting data.
                            BusinessResult<Guid> businessResult = ServiceProviderHelper<Porc.Common.Tasks.IPOTaskService>.Instance.AddTaskInQueue(task.Task, Lanlavik.Porc.Common.SerializerHelper.Serialize(typeof(ExportGeneticTaskParameter), task.Parameter));
                            taskResult.Merge(businessResult);

                            // Queuing stops at the first failure, and the merged error then skips
                            // the wait loop and the loading stages.
                            if (!taskResult.IsSuccess) {
                                break;
                            }

                            task.TaskQueueId = businessResult.Value;
                        }
                    }

                    if (taskResult.IsSuccess) {
                        // Après avoir launch la tâche on attend la fin de celle-ci
                        do {
                            // Each pass first handles a cancel request. Only tasks still Inactive
                            // or Waiting are cancelled through the task service, while others are
                            // left to reach a final state that the loop keeps polling for.
                            if (backgroundWorker.CancellationPending) {
                                e.Cancel = true;
                                backgroundWorker.ReportProgress(0, new ProgressReportData {
                                    ResourceId = "Core.Genetic.Exports.Deliveries.ExportDeliveryFormatControl.CancelFormat",
                                });

                                foreach (ExportGeneticTask task in exportGeneticTasks) {
                                    if (task.TaskStatus == QueueTaskStatus.Inactive || task.TaskStatus == QueueTaskStatus.Waiting) {
                                        BusinessResult cancelTaskResult = ServiceProviderHelper<Porc.Common.Tasks.IPOTaskService>.Instance.CancelTask(task.Task.TaskId, task.TaskQueueId);
                                        taskResult.Merge(cancelTaskResult);

                                        if (taskResult.IsSuccess) {
                                            // Marking the task Canceled locally stops it from
                                            // being polled or cancelled again, and lets the
                                            // cleanup after the loop delete its data.
                                            task.TaskStatus = QueueTaskStatus.Canceled;
                                        }
                                    }
                                }
                            }

                            // Waits one second per pass, so status is polled about once a second
                            // however many tasks remain.
                            System.Threading.Thread.Sleep(1000);

                            // On patiente tant que toutes les tâches ne sont pas finie
                            foreach (ExportGeneticTask task in exportGeneticTasks) {
                                // Tasks already Succeeded, in Error or Canceled are not polled again.
                                if (task.TaskStatus != QueueTaskStatus.Succeeded && task.TaskStatus != QueueTaskStatus.Error && task.TaskStatus != QueueTaskStatus.Canceled) {
                                    // Only tasks not yet Succeeded, Error or Canceled are queried.
                                    // The pass stops at the first task still running, so with A
                                    // running, B is not queried until a later pass sees A
                                    // finished.
                                    BusinessResult<QueueTaskStatus> status = ServiceProviderHelper<ITaskManagerService>.Instance.GetQueueTaskStatus(task.TaskQueueId);
                                    taskResult.Merge(status);

                                    if (taskResult.IsSuccess) {
                                        task.TaskStatus = status.Value;
                                    }

                                    // A failed status query ends this pass, and the check at the
                                    // end of the pass then leaves the wait loop.
                                    if (!taskResult.IsSuccess) {
                                        break;
                                    }

                                    if (status.Value != QueueTaskStatus.Succeeded && status.Value != QueueTaskStatus.Canceled && status.Value != QueueTaskStatus.Error) {
                                        break;
                                    }
                                }
                            }

                            // Progress is re-reported each pass so the label returns to the format
                            // message. During a cancel the cancel message is left showing.
                            if (!backgroundWorker.CancellationPending) {
                                backgroundWorker.ReportProgress(0, new ProgressReportData {
                                    ResourceId = "Core.Genetic.Exports.Deliveries.ExportDeliveryFormatControl.ProgressFormat",
                                });
                            }

                            // Otherwise the loop repeats until every task is Succeeded, Canceled
                            // or Error.
                            if (!taskResult.IsSuccess) {
                                break;
                            }
                        } while (exportGeneticTasks.Any(item => item.TaskStatus != QueueTaskStatus.Succeeded && item.TaskStatus != QueueTaskStatus.Canceled && item.TaskStatus != QueueTaskStatus.Error));
                    }

                    // On cancel, data kept for tasks cancelled in the queue is deleted by queue
                    // id. Tasks that ended Succeeded or Error keep their data.
                    if (backgroundWorker.CancellationPending) {
                        e.Cancel = true;
                        // Pour les tâches annulées on supprime les données
                        foreach (ExportGeneticTask task in exportGeneticTasks) {
                            if (task.TaskStatus == QueueTaskStatus.Canceled) {
                                ServiceProviderHelper<IExportDataService>.Instance.DeleteData(task.TaskQueueId);
                            }
                        }
                    }

                    // On vérifie l'état des tâches
                    if (taskResult.IsSuccess && !backgroundWorker.CancellationPending) {
                        // Only the first task in Error is reported. Its stored error text, or a
                        // resource key when that text is empty, becomes an ExportTaskFailedError,
                        // and the whole format run fails.
                        foreach (ExportGeneticTask task in exportGeneticTasks) {
                            if (task.TaskStatus == QueueTaskStatus.Error) {
                                BusinessResult<string> errorData = ServiceProviderHelper<IExportDataService>.Instance.LoadErrorData(task.TaskQueueId);
                                taskResult.Merge(errorData);
                                if (!string.IsNullOrEmpty(errorData.Value)) {
                                    taskResult.AddError(BusinessErrorKindsCore.Export.ExportTaskFailedError, errorData.Value);
                                } else {
                                    taskResult.AddError(BusinessErrorKindsCore.Export.ExportTaskFailedError, "Core.Genetic.Exports.Messages.ExportTaskFailed");
                                }
                                break;
                            }
                        }
                    }

                    if (taskResult.IsSuccess && !backgroundWorker.CancellationPending) {
                        // On charge les données de formatage
                        backgroundWorker.ReportProgress(0, new ProgressReportData {
                            ResourceId = "Core.Genetic.Exports.Deliveries.ExportDeliveryFormatControl.ProgressLoad",
                        });
                        foreach (ExportGeneticTask task in exportGeneticTasks) {
                            // Each task's output is loaded by queue id. The stream holds base64
                            // text of gzip-compressed data, decoded and decompressed into the
                            // format string.
                            ExportDataLoadResponse loadResponse = ServiceProviderHelper<IExportDataServiceStreaming>.Instance.LoadData(new ExportDataLoadParameter { ExportId = task.TaskQueueId });
                            taskResult.Merge(loadResponse.Br);
                            if (taskResult.IsSuccess) {
                                string zipFormatData = string.Empty;
                                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(loadResponse.Stream)) {
                                    zipFormatData = streamReader.ReadToEnd();
                                }

                                // Convert.FromBase64String throws on malformed text. As with any
                                // exception in DoWork, it reaches OnEndFormatTask as e.Error.
                                string unZipFormatData = GZipStream.UncompressString(Convert.FromBase64String(zipFormatData));
                                loadResponse.Stream.Close();

                                // A new format data item is built per task, pairing the
                                // decompressed text with the delivery ids that task was given.
                                taskResult.Value.Datas.Add(new ExportDeliveryFormatData {
                                    FormatData = unZipFormatData,
                                    DeliveryIds = task.Parameter.DeliveryIds,
                                });
                            }
                        }
                    }
                } else {
                    // Construction des données de formatage
                    for (int formatIndice = 0; formatIndice < formatDatas.Count; formatIndice++) {
                        // Without queued tasks, each format data item is filled by a synchronous
                        // streaming call. Cancel is checked before each call, so a load already
                        // started completes first.
                        ExportDeliveryFormatData exportDeliveryFormatData = formatDatas[formatIndice] as ExportDeliveryFormatData;

                        if (backgroundWorker.CancellationPending) {
                            e.Cancel = true;
                            backgroundWorker.ReportProgress(0, new ProgressReportData {
                                ResourceId = "Core.Genetic.Exports.Deliveries.ExportDeliveryFormatControl.CancelFormat",
                            });
                            break;
                        }

                        // The request carries the delivery ids of the task data and the
                        // specification of UserContext.Current, with the treatment report opened
                        // above.
                        ExportDataLoadResponse loadResponse = ServiceProviderHelper<IExportGeneticServiceStreaming>.Instance.LoadData(new ExportGeneticLoadStreamingParameter {
                            FarmGroupId = data.FarmGroupId,
                            FarmId = data.FarmId,
                            RepositoryExportKey = data.RepositoryExportKey,
                            TreatmentReportId = taskResult.Value.TreatmentReportId,
                            SpecificationId = UserContext.Current.Specification.Id,
                            DeliveryIds = data.DeliveryIds,
                        });
                        taskResult.Merge(loadResponse.Br);
                        if (taskResult.IsSuccess) {
                            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(loadResponse.Stream)) {
                                // The streamed text is stored as read, with no base64 or gzip
                                // decoding, unlike the queued path.
                                exportDeliveryFormatData.FormatData = streamReader.ReadToEnd();
                            }
                            loadResponse.Stream.Close();

                            taskResult.Value.Datas.Add(exportDeliveryFormatData);
                        }

                        if (!backgroundWorker.CancellationPending) {
                            backgroundWorker.ReportProgress(0, new ProgressReportData {
                                ResourceId = "Core.Genetic.Exports.Deliveries.ExportDeliveryFormatControl.ProgressFormat",
                            });
                        }
                    }
                }
            }

            // A successful run that was cancelled closes the treatment report as cancelled; it is
            // read from this run's result.
            if (taskResult.IsSuccess && backgroundWorker.CancellationPending) {
                // With e.Cancel set, the completed event reports Cancelled and OnEndFormatTask
                // stops the wizard instead of reading the result. The report end call is merged
                // into the result as well.
                e.Cancel = true; 
                if (!taskResult.Value.TreatmentReportId.IsNullOrEmpty()) {
                    taskResult.Merge(ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(taskResult.Value.TreatmentReportId, POTreatmentType.ExportDelivery, Progiciel.Data.Treatment.TreatmentState.Cancel));
                }
            }

            // The result is assigned on every path. OnEndFormatTask reads it only when the run was
            // neither faulted nor cancelled.
            e.Result = taskResult;
        }

        /// <summary>
        /// Données nécessaires à la tâche de formatage en asynchrone
        /// </summary>
        private class ExportDeliveryFormatDataForAsyncTask {
            /// <summary>
            /// Identifiant du client
            /// </summary>
            public string ClientId { get; set; }

            /// <summary>
            /// Identifiant du domaine
            /// </summary>
            public int DomainId { get; set; }

            /// <summary>
            /// Identifiant de l'utilisateur
            /// </summary>
            public string UserId { get; set; }

            /// <summary>
            /// Groupe dexploitation
            /// </summary>
            public Guid? FarmGroupId { get; set; }

            /// <summary>
            /// Id exploitation
            /// </summary>
            public Guid? FarmId { get; set; }

            /// <summary>
            /// Implementation d'export
            /// </summary>
            public IExportGeneticImplementation ExportImplementation { get; set; }

            /// <summary>
            /// Repository d'export
            /// </summary>
            public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

            /// <summary>
            /// Ids des livraisons
            /// </summary>
            public List<Guid> DeliveryIds { get; set; }

            /// <summary>
            /// Filtre
            /// </summary>
            public ExportDataFilter Filter { get; set; }

            /// <summary>
            /// Définit si le data provider set FAH commpatible
            /// </summary>
            public bool IsFAH { get; set; }

            /// <summary>
            /// Nom de l'utilisateur
            /// </summary>
            public string UserName { get; set; }

            /// <summary>
            /// Nom de l'ordinateur
            /// </summary>
            public string ComputerName { get; set; }

            /// <summary>
            /// Id du format
            /// </summary>
            public int SpecificationId { get; set; }

            /// <summary>
            /// Constructeur
            /// </summary>
            public ExportDeliveryFormatDataForAsyncTask() {
                // DeliveryIds starts empty, so a single delivery is added by GetDataForFormatTask
                // and an empty list leaves only the filter to select deliveries.
                DeliveryIds = new List<Guid>();
            }
        }

        /// <summary>
        /// Récupère les données pour la tâche de formatage
        /// </summary>
        protected override object GetDataForFormatTask() {
            // Snapshot of client, navigation, user and hosting values taken before the format
            // worker starts, handed to FormatTaskAsync as its argument.
            ExportDeliveryFormatDataForAsyncTask data = new ExportDeliveryFormatDataForAsyncTask {
                ClientId = ClientContext.Current.ClientId,
                DomainId = ClientContext.Current.DomainId,
                UserId = ClientContext.Current.UserId,
                FarmGroupId = NavigationDataProvider.GlobalNavigationContext.FarmGroupId,
                FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId,
                ExportImplementation = _exportImplementation,
                RepositoryExportKey = CurrentItem.RepositoryExportKey,
                Filter = CurrentItem.Filter.UpdatingEntity,
                IsFAH = Lanlavik.Progiciel.ServiceApplicationConfigurationHelper.HostingType == HostingType.Multi || Lanlavik.Progiciel.ServiceApplicationConfigurationHelper.HostingType == HostingType.Web,
                UserName = ClientContext.Current.AuthenticatedUser.Login,
                ComputerName = Environment.MachineName,
                SpecificationId = UserContext.Current.Specification.Id,
            };

            // Dans le cas d'une livraison individuelle
            if (!CurrentItem.DeliveryId.IsNullOrEmpty()) {
                // Only a single-delivery export fills DeliveryIds. Otherwise only the filter's
                // updating entity is passed.
                data.DeliveryIds.Add(CurrentItem.DeliveryId.Value);
            }

            return data;
        }

        /// <summary>
        /// Rendu lorsque l'état du formatage des données a changé
        /// </summary>
        /// <param name="e">Données associées à l'événement</param>
        protected override void OnProgressChangedFormat(ProgressChangedEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            // Only ProgressReportData states change the label. The resource id is looked up with
            // its format parameters when some are given.
            if (e.UserState != null && e.UserState is ProgressReportData) {
                ProgressReportData state = e.UserState as ProgressReportData;
                if (state != null) {
                    // The item is put in edit mode before its label changes, as done before every
                    // change to CurrentItem in this module.
                    CurrentItem.BeginEdit();

                    if (state.Parameters == null) {
                        CurrentItem.ProgressFormatLabel = Lanlavik.ApplicationResources.Instance.GetString(state.ResourceId);
                    } else {
                        CurrentItem.ProgressFormatLabel = Lanlavik.ApplicationResources.Instance.GetString(state.ResourceId, state.Parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Rendu lorsque le traitement du formatage est terminé
        /// </summary>
        /// <param name="e">Données associées à l'événement</param>
        protected override bool OnEndFormatTask(RunWorkerCompletedEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            bool returnValue = true;
            BusinessResult taskResult = new BusinessResult();

            // Checks go in order: worker exception, then cancel, then result.
            // RunWorkerCompletedEventArgs.Result throws when the run was cancelled or faulted, so
            // it is read last.
            if (e.Error != null) {
                taskResult.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
            } else if (e.Cancelled) {
                returnValue = false;
                // A cancelled format run discards the item's edits, stops the wizard and returns
                // false.
                CancelEdit();
                WizardManager.Stop();
            } else if (e.Result != null) {
                BusinessResult<UIExportDeliveryFormatTaskResult> result = e.Result as BusinessResult<UIExportDeliveryFormatTaskResult>;
                taskResult.Merge(result);

                CurrentItem.BeginEdit();
                // The treatment report id is stored even when formatting failed, so OnCancel and
                // the send step can end that report.
                CurrentItem.TreatmentReportId = result.Value.TreatmentReportId;

                if (taskResult.IsSuccess) {
                    // _formatDatas is replaced only on success. It feeds GoToNextStep,
                    // GetDataForSendTask and SendTaskAsync.
                    _formatDatas = result.Value.Datas;
                }
            }

            // Any failure, including a worker exception, flags the item in error with all
            // violation messages and jumps to the report step.
            if (!taskResult.IsSuccess) {
                returnValue = false;
                CurrentItem.BeginEdit();
                CurrentItem.IsError = true;
                CurrentItem.ErrorMessage = taskResult.GetAllViolationMessages();

                GoToStep(ExportStep.ReportStep);
            }

            return returnValue;
        }

        /// <summary>
        /// Evènement pour l'export
        /// </summary>
        protected override DoWorkEventHandler ExecuteSendTask {
            get {
                return new DoWorkEventHandler(SendTaskAsync);
            }
        }

       

        /// <summary>
        /// Execute l'envoi des données de manière asynchrone
        /// </summary>
        private void SendTaskAsync(object sender, DoWorkEventArgs e) {
            // The worker is only checked for a cancel request after SendData returns, so the send
            // itself runs to its end.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            ExportDeliverySendDataForAsyncTask data = e.Argument as ExportDeliverySendDataForAsyncTask;

            BusinessResult result = data.ExportImplementation.SendData(data.ExportGeneticSendParameter);

            // A successful send that was cancelled returns without ending the treatment report or
            // updating export history.
            if (result.IsSuccess && backgroundWorker.CancellationPending) {
                e.Cancel = true;
                e.Result = result;
                return;
            }

            // Failure maps to Error, success with violations to Warning, otherwise Success. For
            // example, IsSuccess true with HasViolations true gives Warning.
            Progiciel.Data.Treatment.TreatmentState state = Progiciel.Data.Treatment.TreatmentState.Success;
            if (!result.IsSuccess) {
                state = Progiciel.Data.Treatment.TreatmentState.Error;
            } else if (result.HasViolations()) {
                state = Progiciel.Data.Treatment.TreatmentState.Warning;
            }

            // The report is ended even when sending failed, so its final state records the send
            // outcome.
            result.Merge(ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(data.TreatmentReportId, POTreatmentType.ExportDelivery, state));

            // Dans le cas d'une livraison individuelle
            List<Guid> deliveryIds = new List<Guid>();
            // Without a single delivery, the deliveries of the format data are used.
            if (data.DeliveryId != null) {
                deliveryIds.Add(data.DeliveryId.Value);
            } else {
                // _formatDatas is read here on the worker thread. It holds what OnEndFormatTask
                // kept from the last successful format run.
                deliveryIds.AddRange(_formatDatas.SelectMany(item => item.DeliveryIds));
            }

            // History is written with the current local time for every delivery involved, whatever
            // the send result, and merged into the returned result.
            result.Merge(ServiceProviderHelper<IExportDataService>.Instance.UpdateLastExportDataHistory(data.RepositoryExportKey, deliveryIds, DateTime.Now, null, null));

            e.Result = result;
        }

        /// <summary>
        /// Snapshot handed to SendTaskAsync, built by GetDataForSendTask from the current item and
        /// module state.
        /// </summary>
        private class ExportDeliverySendDataForAsyncTask {
            /// <summary>
            /// Implementation de l'export
            /// </summary>
            public IExportGeneticImplementation ExportImplementation { get; set; }

            /// <summary>
            /// Identifiant de la livraison
            /// </summary>
            public Guid? DeliveryId { get; set; }

            /// <summary>
            /// Identifiant du compte rendu de traitement
            /// </summary>
            public Guid TreatmentReportId { get; set; }

            /// <summary>
            /// Clé du référentiel d'export
            /// </summary>
            public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

            /// <summary>
            /// Paramètre d'envoi
            /// </summary>
            public ExportGeneticSendParameter ExportGeneticSendParameter { get; set; }
        }

        /// <summary>
        /// Récupère les données pour l'export
        /// </summary>
        /// <returns>Renvoit les données</returns>
        protected override object GetDataForSendTask() {
            // The target view builds the send parameter, and the formatted data of the last
            // successful format run is attached to it.
            ExportGeneticSendParameter parameter = (CurrentItem.Target as ExportDelivery.IExportDeliveryDataTargetView).GetSendParameter();
            parameter.FormatDatas = _formatDatas;

            // TreatmentReportId comes from CurrentItem, where OnEndFormatTask stored it, so the
            // send task ends the same report the format task created.
            ExportDeliverySendDataForAsyncTask data = new ExportDeliverySendDataForAsyncTask {
                ExportImplementation = _exportImplementation,
                ExportGeneticSendParameter = parameter,
                DeliveryId = CurrentItem.DeliveryId,
                TreatmentReportId = CurrentItem.TreatmentReportId,
                RepositoryExportKey = CurrentItem.RepositoryExportKey,
            };

            return data;
        }

        /// <summary>
        /// Rendu lorsque le traitement d'envoi est terminé
        /// </summary>
        /// <param name="e">Données associées à l'événement</param>
        protected override bool OnEndSendTask(RunWorkerCompletedEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            BusinessResult taskResult = new BusinessResult();
            bool returnValue = true;

            // Same order as OnEndFormatTask. A cancelled send goes back to the target step instead
            // of stopping the wizard, and returns false.
            if (e.Error != null) {
                taskResult.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
            } else if (e.Cancelled) {
                returnValue = false;
                GoToStep(ExportStep.TargetStep);
            } else if (e.Result != null) {
                taskResult.Merge(e.Result as BusinessResult);
            }

            // A failed send flags the item with its messages but still returns true.
            if (!taskResult.IsSuccess) {
                CurrentItem.BeginEdit();
                CurrentItem.IsError = true;
                CurrentItem.ErrorMessage = taskResult.GetAllViolationMessages();
            }

            return returnValue;
        }
    }
}
