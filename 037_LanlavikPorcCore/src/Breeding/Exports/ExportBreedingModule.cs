using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.Progiciel.Windows.Controls.Treatment;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
	/// <summary>
	/// Module d'exportation des données d'élevage.
	/// </summary>
	public class ExportBreedingModule : POExportModule<UIExportBreeding, UIExportBreedingView, ExportBreedingModuleManager>
	{
		/// <summary>
		/// Kind of exportData
		/// </summary>
		private RepositoryExportDataKind _exportDataKind;

		#region Export implementation

		/// <summary>
		///  Implementation class to call depending of exportDataId
		/// </summary>
		private IExportBreedingImplementation _exportImplementation;

		#endregion

		/// <summary>
		/// Données formatées à envoyer
		/// </summary>
		private List<ExportBreedingFormatData> _formatDatas;

		/// <summary>
		/// Gets the kind of the export data.
		/// </summary>
		/// <value>
		/// The kind of the export data.
		/// </value>
		protected override RepositoryExportDataKind ExportDataKind
		{
			get { return _exportDataKind; }
		}

		/// <summary>
		/// Titre du formulaire
		/// </summary>
		public string FormTitle
		{
			get
			{
				if (_exportImplementation != null)
				{
					return _exportImplementation.Title;
				}

				return ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingForm.FormTitle");
			}
		}

		/// <summary>
		/// Titre du filtre
		/// </summary>
		public string FilterTitle
		{
			get
			{
				if (_exportImplementation != null)
				{
					return _exportImplementation.FilterTitle;
				}

				return ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingFilterControl.Title");
			}
		}

		#region Step managment

		#region Load

		/// <summary>
		/// Initialize Repositories
		/// </summary>
		/// <param name="repositoryExportDataId">RepositoryExportDataKey</param>
		/// <param name="parameter">parameter</param>
		/// <returns>True if action is executed</returns>
		public override bool InitializeRepository(Guid? repositoryExportDataId, object parameter)
		{
			var exportExecuted = false;

			// Fabrication à partir d'un export
			if (!GuidHelper.IsNullOrEmpty(repositoryExportDataId))
			{
				// A non-empty export data id switches the kind to Fabrication. Otherwise the field
				// keeps its current value.
				_exportDataKind = RepositoryExportDataKind.Fabrication;
			}

			// Récupération de la liste des bâtiments et bandes
			NavigationContext navigationContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

			BusinessResult<List<ExportBreedingProductionUnit>> busResult = ServiceProviderHelper<IExportBreedingService>.Instance
				.LoadProductionUnits(
					navigationContext.POContext.UserId,
					navigationContext.POContext.ProfileId,
					navigationContext.FarmGroupId,
					navigationContext.FarmId,
					new RepositoryConceptEntityKey());

			if (CheckBusinessResult(busResult))
			{
				// An empty list of production units shows a message and returns false, so the
				// wizard is not initialized.
				if (busResult.Value.IsNullOrEmpty())
				{
					DialogBox.ShowInformation("Core.Breeding.Exports.Messages.NoProductionUnit");
				}
				else
				{
					// The production unit list is passed as the parameter that LoadDefaultEntity
					// casts back to a list.
					exportExecuted = base.InitializeRepository(repositoryExportDataId, busResult.Value);
				}
			}

			return exportExecuted;
		}

		/// <summary>
		/// Loads the default entity.
		/// </summary>
		/// <param name="repositoryExportData">The respository export data.</param>
		/// <param name="parameter">The parameter.</param>
		/// <returns>l'entité UIExportBreeding</returns>
		protected override UIExportBreeding LoadDefaultEntity(RepositoryExportData repositoryExportData, object parameter)
		{
			// On récupère le type de l'implémentation
			Type type = Type.GetType(repositoryExportData.ImplementationClassName);
			if (type != null)
			{
				// On instancie le l'implementation
				_exportImplementation = Activator.CreateInstance(type) as IExportBreedingImplementation;
			}
			else
			{
				// The implementation class is resolved by name from the repository export data. If
				// the type cannot be found, the wizard stops here with an exception rather than
				// continuing without an implementation.
				throw new TypeAccessException(string.Format(CultureInfo.InvariantCulture, "Cannot find {0} type", repositoryExportData.ImplementationClassName));
			}

			// Création de l'entité qui va recevoir les infos du module
			UIExportBreeding entity = new UIExportBreeding
			{
				RepositoryExportKey = repositoryExportData.Key,
				Target = _exportImplementation.Target,
				Filter = _exportImplementation.Filter,
				ProductionUnits = (List<ExportBreedingProductionUnit>)parameter
			};
			return entity;
		}

		/// <summary>
		/// Enregistre les données de la vue courante dans un tableau de chaines de caractères.
		/// </summary>
		/// <param name="data">données à sauvegarder</param>
		protected override void SaveViewValues(Dictionary<string, string> data)
		{
			base.SaveViewValues(data);

			// On sauvegarde notamment la configuration de la cible.
			if (CurrentItem != null && CurrentItem.Target != null)
			{
				// The target configuration is saved under the TargetProperty name so that
				// LoadViewValues can restore it with the same key.
				data.Add(UIExportBreedingView.TargetProperty.Name, (CurrentItem.Target as IExportDataTargetView).GetDataForView());
			}
		}

		/// <summary>
		/// Charger les données de la vue courante à partir de la liste des chaînes de caractère.
		/// </summary>
		/// <param name="data">contient les valeurs à charger</param>
		protected override void LoadViewValues(Dictionary<string, string> data)
		{
			base.LoadViewValues(data);

			// The target is restored only when a value was saved and the entity already has a
			// target.
			if (data.ContainsKey(UIExportBreedingView.TargetProperty.Name) && this.CurrentItem.Target != null)
			{
				(this.CurrentItem.Target as IExportDataTargetView).InitializeDataFromView(data[UIExportBreedingView.TargetProperty.Name]);
			}
		}

		#endregion

		#region Next

		/// <summary>
		/// Called when [can next executed].
		/// </summary>
		/// <param name="stepId">The step id.</param>
		/// <returns>true if All step is valid</returns>
		protected override bool OnCanNextExecuted(WizardStepId stepId)
		{
			if (stepId == ExportStep.FilterStep)
			{
				// The filter step requires at least one selected production unit before Next is
				// enabled.
				return CurrentItem.ProductionUnits.SelectedItems.Count > 0;
			}

			if (stepId == ExportStep.TargetStep)
			{
				// On rédfinit IsValid pour TargetStep pour que celui ci soit invalide tant que l'on a pas cliqué sur VALIDER
				return (this.CurrentItem.Target as IExportDataTargetView).IsValid();
			}

			return base.OnCanNextExecuted(stepId);
		}

		/// <summary>
		/// Détermine wether on peut aller à l'étape suivante data is valid
		/// </summary>
		/// <param name="currentStepId">The current step id.</param>
		/// <returns>Retourne vrai si les données de l'étape courantes sont valides sinon faux</returns>
		protected override bool CanGoToNextStep(WizardStepId currentStepId)
		{
			if (currentStepId == null)
			{
				throw new ArgumentNullException("currentStepId");
			}

			// Passage de l'etape filtre à l'etape edition
			if (currentStepId == ExportStep.FilterStep)
			{
				// Récupération des productionUnits sélectionnées
				BusinessResult busResult = (CurrentItem.Filter as IExportBreedingDataFilterView).IsValid(
					CurrentItem.ProductionUnits.SelectedItems.Select(item => item.Entity).ToList());
				busResult = busResult.ChangeViolationsPath(CurrentItem);

				return CheckBusinessResult(busResult);
			}

			// Passage de l'etape cible à l'étape format
			if (currentStepId == ExportStep.TargetStep)
			{
				// On rédfinit IsValid pour TargetStep pour que celui ci soit invalide tant que l'on a pas cliqué sur VALIDER
				return (this.CurrentItem.Target as IExportDataTargetView).Check();
			}

			return base.CanGoToNextStep(currentStepId);
		}

		/// <summary>
		/// Aller à l'étape suivante.
		/// </summary>
		/// <param name="currentStepId">Step Id</param>
		protected override void GoToNextStep(WizardStepId currentStepId)
		{
			if (currentStepId == ExportStep.EditorStep)
			{
				// Production units are shown sorted by site number.
				CurrentItem.ProductionUnits.SortDescriptions.Add(new SortDescription("SiteNumber", ListSortDirection.Ascending));

				// When only one production unit exists, it is pre-selected.
				if (CurrentItem.ProductionUnits.Count == 1)
				{
					CurrentItem.ProductionUnits[0].IsSelected = true;
				}

				// Récupération des dates de dernière exportation pour chaque site.
				BusinessResult<Dictionary<Guid, ExportDataHistory>> busResult = ServiceProviderHelper<IExportBreedingService>.Instance
					.LoadLastExportDates(
						CurrentEntity.RepositoryExportKey,
						CurrentItem.ProductionUnits.Select(item => item.Id).ToList());

				// A unit missing from the returned dictionary keeps its current last export date.
				// SetValueWithoutEdit fills the date without putting the item into edit mode.
				if (this.CheckBusinessResult(busResult) && !busResult.Value.IsNullOrEmpty())
				{
					foreach (Guid productionUnitId in busResult.Value.Keys)
					{
						ExportBreedingProductionUnitView productionUnit = this.CurrentItem.ProductionUnits.FirstOrDefault(
							(item => GuidHelper.IsEqual(item.Id, productionUnitId)));

						if (productionUnit != null)
						{
							productionUnit.SetValueWithoutEdit(ExportBreedingProductionUnitView.LastExportDateProperty, busResult.Value[productionUnitId].LastExportDate);
						}
					}
				}
			}
			else if (currentStepId == ExportStep.FormatStep)
			{
				(CurrentItem.Target as IExportDataTargetView).Initialize(
					CurrentItem.ProductionUnits.SelectedItems.Select(view => view.UpdatingEntity).ToList());
			}

			base.GoToNextStep(currentStepId);
		}

		#endregion

		#region Cancel

		/// <summary>
		/// Raises the <see cref="E:Cancel" /> event.
		/// </summary>
		/// <param name="e">The <see cref="Lanlavik.Data.WizardFinishEventArgs" /> instance containing the event data.</param>
		protected override void OnCancel(WizardFinishEventArgs e)
		{
			base.OnCancel(e);

			if (WizardManager.CurrentStep != null)
			{
				// On ne clôture le TreatmentReport que s'il a été ouvert
				if (WizardManager.CurrentStep.Id == ExportStep.TargetStep && !GuidHelper.IsNullOrEmpty(CurrentItem.TreatmentReportId))
				{
					// The treatment report is closed as Aborted only when cancelling from the
					// target step. It is also skipped when no report id was ever set, meaning
					// formatting never opened one.
					ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(CurrentItem.TreatmentReportId, POTreatmentType.ExportBreeding, TreatmentState.Canceled);
				}
			}
		}

		#endregion

		#region Etape Formatage

		/// <summary>
		/// Gets the execute format task.
		/// </summary>
		/// <value>The execute format task.</value>
		protected override DoWorkEventHandler ExecuteFormatTask
		{
			get
			{
				return FormatTaskAsync;
			}
		}

		/// <summary>
		/// Récupération des données à formater en fonction de l'implémentation de l'export.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs" /> instance containing the event data.</param>
		private void FormatTaskAsync(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;

			BusinessResult<UIExportBreedingFormatTaskResult> busResult = new BusinessResult<UIExportBreedingFormatTaskResult>();
			busResult.Value = new UIExportBreedingFormatTaskResult();

			ExportBreedingFormatDataForAsyncTask taskParameter = e.Argument as ExportBreedingFormatDataForAsyncTask;
			List<ExportBreedingTask> tasks = null;
			List<ExportBreedingFormatData> formatDatas = null;

			// ouverture du compte-rendu de remontée
			BusinessResult<Guid> newReportId = ServiceProviderHelper<IPOTreatmentReportService>.Instance.CreateTreatmentReport(
				taskParameter.UserName,
				taskParameter.ComputerName,
				taskParameter.ExportImplementation.TreatmentReportTitle,
				POTreatmentType.ExportBreeding);
			busResult.Merge(newReportId);

			if (busResult.IsSuccess)
			{
				// On récupère l'id du trp
				busResult.Value.TreatmentReportId = newReportId.Value;

				// Récupération des étapes de formatage.
				formatDatas = taskParameter.ExportImplementation.GetFormatSteps(taskParameter.ProductionUnits, taskParameter.Filter, DateTime.Today);

				// Progress starts at 0 out of the number of selected units.
				worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Breeding.Exports.ExportBreedingFormatControl.ProgressFormat", Parameters = new object[] { 0, taskParameter.ProductionUnits.Count } });
			}

			if (busResult.IsSuccess)
			{
				// Hosted installations (SaaS or Cloud) format through queued background jobs, one
				// per format step. Other installations ask the server to format each step
				// directly.
				if (taskParameter.IsFAH)
				{
					// Export Balance HA
					tasks = new List<ExportBreedingTask>();
					foreach (ExportBreedingFormatData formatData in formatDatas)
					{
						AddTaskInQueueParameters queueTask = new AddTaskInQueueParameters
						{
							LaunchingCommand = @".\PO.Application.exe",
							LaunchingParameters = "/novisual",
							Token = string.Format(CultureInfo.InvariantCulture, "UserId={0};ClientId={1};Timestamp={2}", taskParameter.UserDirectoryId, taskParameter.ClientId, DateTime.Now.Ticks),
							OwnerId = Guid.Empty,
							OwnerInfos = string.Empty,
							TaskId = POTask.ExportBreeding,
							DomainId = taskParameter.DomainId,
							Priority = TaskPriority.High,
						};

						ExportBreedingTaskParameter parameter = new ExportBreedingTaskParameter
						{
							FarmGroupId = taskParameter.FarmGroupId,
							FarmId = taskParameter.FarmId,
							ProductionUnitIds = formatData.ProductionUnitIds,
							UserId = taskParameter.UserId,
							ProfileId = taskParameter.ProfileId,
							RepositoryId = taskParameter.RepositoryExportKey,
							MinOutputDate = formatData.MinOutputDate,
							DataSinceDate = formatData.DataSinceDate,
							TreatmentReportId = busResult.Value.TreatmentReportId,
							SpecificationId = taskParameter.SpecificationId
						};

						ExportBreedingTask exportTask = new ExportBreedingTask
						{
							Task = queueTask,
							Parameter = parameter
						};
						tasks.Add(exportTask);

						BusinessResult<Guid> addTask = ServiceProviderHelper<IPOTaskService>.Instance.AddTaskInQueue(exportTask.Task, Porc.Common.SerializerHelper.Serialize(typeof(ExportBreedingTaskParameter), exportTask.Parameter));

						busResult.Merge(addTask);
						// When a task cannot be queued, queuing stops at that point. Tasks queued
						// before the failure keep their queue ids, and the wait loop is skipped
						// because the result is already in error.
						if (!busResult.IsSuccess)
						{
							break;
						}

						exportTask.TaskQueueId = addTask.Value;
					}

					// Attente de la fin des tâches de formatage
					if (busResult.IsSuccess)
					{
						// In hosted mode the worker polls the queue once per second until every
						// task is Succeeded, Completed or Aborted. The loop also ends early as soon
						// as any service call fails.
						do
						{
							// Pour l'annulation, on demande l'annulation des taches s'il y en a
							if (worker.CancellationPending)
							{
								e.Cancel = true;

								worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Breeding.Exports.ExportBreedingFormatControl.CancelFormat" });
								foreach (ExportBreedingTask task in tasks)
								{
									// On veut demander l'annulation des taches qui n'ont pas démarré
									// Les taches qui ont démarré doivent finir seules.
									if (task.TaskStatus == QueueTaskStatus.Undefined || task.TaskStatus == QueueTaskStatus.Waiting)
									{
										BusinessResult cancelTask = ServiceProviderHelper<IPOTaskService>.Instance.CancelTask(task.Task.TaskId, task.TaskQueueId);

										busResult.Merge(cancelTask);
										if (busResult.IsSuccess)
										{
											task.TaskStatus = QueueTaskStatus.Completed;
										}
									}
								}
							}

							// Il faut attendre que toutes les taches passent au statut terminées
							Thread.Sleep(1000);
							// Unfinished tasks are polled in list order, and polling stops at the
							// first one still running. A tick can therefore refresh several
							// statuses when the earlier tasks have finished, but it never looks
							// past a running one.
							foreach (ExportBreedingTask task in tasks.Where(task => task.TaskStatus != QueueTaskStatus.Succeeded && task.TaskStatus != QueueTaskStatus.Cancelled && task.TaskStatus != QueueTaskStatus.Completed))
							{
								BusinessResult<QueueTaskStatus> queueStatus = ServiceProviderHelper<Lanlavik.Progiciel.Task.ITaskManagerService>.Instance.GetQueueTaskStatus(task.TaskQueueId);
								busResult.Merge(queueStatus);
								if (busResult.IsSuccess)
								{
									task.TaskStatus = queueStatus.Value;
								}

								if (!busResult.IsSuccess)
								{
									break;
								}

								// On s'arrête à la première tâche qui n'est pas terminée
								if (queueStatus.Value != QueueTaskStatus.Succeeded && queueStatus.Value != QueueTaskStatus.Completed && queueStatus.Value != QueueTaskStatus.Cancelled)
								{
									break;
								}
							}

							if (!worker.CancellationPending)
							{
								// The numerator counts finished tasks, both completed and aborted,
								// while the denominator is the number of selected production
								// units. For example, 2 finished tasks with 5 selected units
								// displays 2 and 5.
								worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Breeding.Exports.ExportBreedingFormatControl.ProgressFormat", Parameters = new object[] { tasks.Count(item => item.TaskStatus == QueueTaskStatus.Succeeded || item.TaskStatus == QueueTaskStatus.Completed || item.TaskStatus == QueueTaskStatus.Cancelled), taskParameter.ProductionUnits.Count } });
							}

							if (!busResult.IsSuccess)
							{
								break;
							}
						}
						while (tasks.Any(item => item.TaskStatus != QueueTaskStatus.Succeeded && item.TaskStatus != QueueTaskStatus.Completed && item.TaskStatus != QueueTaskStatus.Cancelled));
					}

					// Pour l'annulation, on demande la suppression des données formatées
					if (worker.CancellationPending)
					{
						// On cancellation, the output already produced by completed tasks is
						// deleted on the server so no formatted data is left behind.
						e.Cancel = true;

						foreach (ExportBreedingTask task in tasks)
						{
							if (task.TaskStatus == QueueTaskStatus.Completed)
							{
								ServiceProviderHelper<IExportDataService>.Instance.DeleteData(task.TaskQueueId);
							}
						}
					}

					// Sauvegarde de l'erreur si la tache est en échec
					if (busResult.IsSuccess && !worker.CancellationPending)
					{
						foreach (ExportBreedingTask task in tasks)
						{
							if (task.TaskStatus == QueueTaskStatus.Cancelled)
							{
								// A single aborted task is enough to fail the whole format step.
								// Only one error is added, however many tasks aborted.
								busResult.AddError(BusinessErrorKindsCore.Export.ExportTaskFailedError, "Core.Breeding.Exports.Messages.ExportTaskFailed");
								break;
							}
						}
					}

					// Récupération des formatages
					if (busResult.IsSuccess && !worker.CancellationPending)
					{
						// Récupération des fichiers
						worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Breeding.Exports.ExportBreedingFormatControl.ProgressLoad" });
						foreach (ExportBreedingTask task in tasks)
						{
							ExportDataLoadResponse response = ServiceProviderHelper<IExportDataServiceStreaming>.Instance.LoadData(new ExportDataLoadParameter { ExportId = task.TaskQueueId });
							busResult.Merge(response.Br);

							if (busResult.IsSuccess)
							{
								string StringXml = string.Empty;
								using (StreamReader reader = new StreamReader(response.Stream))
								{
									StringXml = reader.ReadToEnd();
								}

								// On décompresse le fichier
								string formattedData = GZipStream.UncompressString(Convert.FromBase64String(StringXml));

								// On ferme le stream.
								response.Stream.Close();

								// On sauvegarde les données
								busResult.Value.Datas.Add(
									new ExportBreedingFormatData
									{
										FormatData = formattedData,
										ProductionUnitIds = task.Parameter.ProductionUnitIds
									});
							}
						}
					}
				}
				else
				{
					// Export Balance
					for (int i = 0; i < formatDatas.Count; i++)
					{
						ExportBreedingFormatData formatData = formatDatas[i];

						// Pour l'annulation, on arrête le traitement
						if (worker.CancellationPending)
						{
							e.Cancel = true;

							// mise à jour du reportProgress
							worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Breeding.Exports.ExportBreedingFormatControl.CancelFormat" });
							break;
						}
						else
						{
							// Demande du formatage côté serveur
							ExportDataLoadResponse response = ServiceProviderHelper<IExportBreedingServiceStreaming>.Instance.LoadData(
								new ExportBreedingLoadStreamingParameter
								{
									FarmGroupId = taskParameter.FarmGroupId,
									FarmId = taskParameter.FarmId,
									ProductionUnitIds = formatData.ProductionUnitIds,
									UserId = taskParameter.UserId,
									ProfileId = taskParameter.ProfileId,
									RepositoryExportKey = taskParameter.RepositoryExportKey,
									TreatmentReportId = busResult.Value.TreatmentReportId,
									MinOutputDate = formatData.MinOutputDate,
									DataSinceDate = formatData.DataSinceDate,
									SpecificationId = UserContext.Current.Specification.Id,
								});

							busResult.Merge(response.Br);

							if (busResult.IsSuccess)
							{
								using (StreamReader reader = new StreamReader(response.Stream))
								{
									formatData.FormatData = reader.ReadToEnd();
								}

								response.Stream.Close();

								busResult.Value.Datas.Add(formatData);
							}

							// mise à jour du reportProgress
							if (!worker.CancellationPending)
							{
								// Progress is reported as steps done so far (i + 1) against the
								// number of selected production units.
								worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Breeding.Exports.ExportBreedingFormatControl.ProgressFormat", Parameters = new object[] { i + 1, taskParameter.ProductionUnits.Count } });
							}
						}
					}
				}
			}

			// Check final de l'annulation pour passer le compte-rendu en annulé
			if (busResult.IsSuccess && worker.CancellationPending)
			{
				e.Cancel = true;

				// fermeture du trp s'il existe
				if (!GuidHelper.IsNullOrEmpty(busResult.Value.TreatmentReportId))
				{
					busResult.Merge(ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(busResult.Value.TreatmentReportId, POTreatmentType.ExportBreeding, TreatmentState.Canceled));
				}
			}

			e.Result = busResult;
		}

		/// <summary>
		/// Gets the data for format task.
		/// </summary>
		/// <returns>
		/// Retourne les données pour l'Assynchronous task
		/// </returns>
		protected override object GetDataForFormatTask()
		{
			return new ExportBreedingFormatDataForAsyncTask
			{
				ClientId = ClientContext.Current.ClientId,
				DomainId = ClientContext.Current.DomainId,
				UserDirectoryId = ((ClientContextBase)ClientContext.Current).UserId,
				UserId = NavigationDataProvider.GlobalNavigationContext.POContext.UserId,
				ProfileId = NavigationDataProvider.GlobalNavigationContext.POContext.ProfileId,
				ExportImplementation = _exportImplementation,
				RepositoryExportKey = CurrentItem.RepositoryExportKey,
				FarmGroupId = NavigationDataProvider.GlobalNavigationContext.FarmGroupId,
				FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId,
				ProductionUnits = CurrentItem.ProductionUnits.SelectedItems.Select(item => item.Entity).ToList(),
				Filter = CurrentItem.Filter.UpdatingEntity,
				IsFAH = Progiciel.ServiceApplicationConfigurationHelper.HostingType == Progiciel.Data.Domain.HostingType.FAH_V2 || Progiciel.ServiceApplicationConfigurationHelper.HostingType == Progiciel.Data.Domain.HostingType.FAH,
				UserName = ClientContext.Current.AuthenticatedUser.Login,
				ComputerName = Environment.MachineName,
				SpecificationId = UserContext.Current.Specification.Id,
			};
		}

		/// <summary>
		/// Traite le formatage asynchrone.
		/// </summary>
		/// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs" /> instance containing the event data.</param>
		protected override void OnProgressChangedFormat(ProgressChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			if (e.UserState != null && (e.UserState is ProgressReportData))
			{
				ProgressReportData progressReportData = e.UserState as ProgressReportData;

				if (progressReportData != null)
				{
					// BeginEdit is called before the label is changed, so the bound item accepts
					// the update.
					CurrentItem.BeginEdit();

					CurrentItem.ProgressFormatLabel = ApplicationResources.Instance.GetString(progressReportData.ResourceId, progressReportData.Parameters);
				}
			}
		}

		/// <summary>
		/// Termine le formatage asynchrone.
		/// </summary>
		/// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
		/// <returns>true si on va à l'étape suivante</returns>
		protected override bool OnEndFormatTask(RunWorkerCompletedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			bool goToNextStep = true;
			BusinessResult busResult = new BusinessResult();

			// Gestion des exceptions
			if (e.Error != null)
			{
				busResult.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
			}
			else if (e.Cancelled)
			{
				goToNextStep = false;
				// A cancelled format sends the user back to the filter step instead of moving
				// forward.
				GoToStep(ExportStep.FilterStep);
			}
			else if (e.Result != null)
			{
				// Conservation du trp pour la gestion des annulations
				BusinessResult<UIExportBreedingFormatTaskResult> formatResult = e.Result as BusinessResult<UIExportBreedingFormatTaskResult>;

				busResult.Merge(formatResult);

				CurrentItem.BeginEdit();
				// The treatment report id is kept even when formatting failed. This lets a later
				// cancel close the report.
				CurrentItem.TreatmentReportId = formatResult.Value.TreatmentReportId;

				// on sauvegarde les données pour l'assynchronous task de l'envoi
				if (busResult.IsSuccess)
				{
					// The formatted data is kept only on success. The send step reads it back
					// through GetDataForSendTask.
					_formatDatas = formatResult.Value.Datas;
				}
			}

			// On sauvegarde l'erreur si il y en a une
			if (!busResult.IsSuccess)
			{
				goToNextStep = false;
				CurrentItem.BeginEdit();
				CurrentItem.IsError = true;
				CurrentItem.ErrorMessage = busResult.GetAllViolationMessages();
				// Any error jumps straight to the report step with all violation messages, and the
				// wizard does not advance normally.
				GoToStep(ExportStep.ReportStep);
			}

			return goToNextStep;
		}

		#endregion

		#region Etape Envoi

		/// <summary>
		/// Gets the execute send task.
		/// </summary>
		/// <value>The execute send task.</value>
		protected override DoWorkEventHandler ExecuteSendTask
		{
			get { return SendTaskAsync; }
		}

		/// <summary>
		/// Asynchrone Send task.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs" /> instance containing the event data.</param>
		private void SendTaskAsync(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;

			ExportBreedingSendDataForAsyncTask taskParameter = e.Argument as ExportBreedingSendDataForAsyncTask;

			BusinessResult busResult = taskParameter.ExportImplementation.SendData(taskParameter.TargetParameter, taskParameter.ProductionUnits, taskParameter.FormatDatas);

			// If the send succeeded but cancellation was requested, the treatment report is not
			// ended and the export dates are not updated.
			if (busResult.IsSuccess && worker.CancellationPending)
			{
				e.Cancel = true;
			}
			else
			{
				// Terminaison du compte rendu de remontée
				TreatmentState stateFinish = TreatmentState.Completed;

				// The report state follows the send result. Failure gives Failed, success with
				// violations gives Warned, and anything else gives Completed.
				if (!busResult.IsSuccess)
				{
					stateFinish = TreatmentState.Failed;
				}
				else if (busResult.HasViolations())
				{
					// Warning
					stateFinish = TreatmentState.Warning;
				}

				busResult.Merge(
					ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(taskParameter.TreatmentReportId, POTreatmentType.ExportBreeding, stateFinish));

				// Mise à jour des dates de données
				busResult.Merge(
					ServiceProviderHelper<IExportDataService>.Instance.UpdateLastExportDataHistory(
						taskParameter.RepositoryExportKey,
						taskParameter.ProductionUnits.Select(item => item.Id).ToList(),
						DateTime.Now,
						null,
						null));
			}

			e.Result = busResult;
		}

		/// <summary>
		/// Gets the data for send task.
		/// </summary>
		/// <returns>Retourne les données pour l'Assynchronous task</returns>
		protected override object GetDataForSendTask()
		{
			return new ExportBreedingSendDataForAsyncTask
			{
				ExportImplementation = _exportImplementation,
				TargetParameter = CurrentItem.Target.UpdatingEntity,
				ProductionUnits = CurrentItem.ProductionUnits.SelectedItems.Select(item => item.Entity).ToList(),
				FormatDatas = _formatDatas,
				TreatmentReportId = CurrentItem.TreatmentReportId,
				RepositoryExportKey = CurrentItem.RepositoryExportKey
			};
		}

		/// <summary>
		/// Termine l'envoi asynchrone.
		/// </summary>
		/// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
		/// <returns>
		/// true si on va à l'étape suivante
		/// </returns>
		protected override bool OnEndSendTask(RunWorkerCompletedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			BusinessResult busResult = new BusinessResult();
			bool goToNextStep = true;
			if (e.Error != null)
			{
				busResult.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
			}
			else if (e.Cancelled)
			{
				goToNextStep = false;
				// A cancelled send returns to the target step, so the target can be changed and
				// the send retried.
				GoToStep(ExportStep.TargetStep);
			}
			else if (e.Result != null)
			{
				busResult.Merge(e.Result as BusinessResult);
			}

			// On sauvegarde l'erreur si il y en a une
			if (!busResult.IsSuccess)
			{
				CurrentItem.BeginEdit();
				CurrentItem.IsError = true;
				CurrentItem.ErrorMessage = busResult.GetAllViolationMessages();
			}

			return goToNextStep;
		}

		#endregion

		#endregion

		#region Commands

		/// <summary>
		/// Gets the show compte-rendu de export command.
		/// </summary>
		public ViewCommand ShowReportCommand
		{
			get
			{
				return GetValue(ShowReportCommandProperty);
			}
		}

		/// <summary>
		/// Property descriptor.
		/// </summary>
		public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<UIExportBreeding>>.ViewCommandProperty<ExportBreedingModule> ShowReportCommandProperty =
			new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Windows.Data.ItemOfEntity<UIExportBreeding>>.ViewCommandProperty<ExportBreedingModule>("ShowReportCommand", ShowReportCommandProperty_Execute);

		/// <summary>
		/// Excecutes the show compte-rendu command.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
		private static void ShowReportCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ExportBreedingModule> e)
		{
			// On affiche le wait
			Wait.ShowWaitStatus();

			// On récupère le treatment report
			TreatmentReportResponse trpResponse = null;
			TreatmentReportParameters trpParameter = new TreatmentReportParameters();
			TreatmentReport trp = new TreatmentReport { DomainId = ClientContext.Current.DomainId, Id = e.EntityView.CurrentItem.TreatmentReportId };
			trp.TreatmentType = new TreatmentType { Id = (short)EnumHelper.GetNumericValue<POTreatmentType>(POTreatmentType.ExportBreeding) };
			trpParameter.TreatmentReports = new List<TreatmentReport> { trp };
			// The using block disposes the response stream once the report has been read.
			using (StreamResponse responseTrp = ServiceProviderHelper<ITreatmentReportService>.Instance.Load(trpParameter))
			{
				if (responseTrp.Br.IsSuccess)
				{
					trpResponse = new System.Runtime.Serialization.DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(responseTrp.Stream) as TreatmentReportResponse;
				}
			}

			// Only the first returned treatment report is shown, and nothing is shown if none came
			// back.
			if (trpResponse != null && !trpResponse.TreatmentReports.IsNullOrEmpty())
			{
				TreatmentDetailForm.ShowDialog(new TreatmentDetailParameters { TreatmentReport = trpResponse.TreatmentReports[0] });
			}
		}

		#endregion

		#region Internal class

		/// <summary>
		/// Classe permettant de passer des paramètres depuis l'UI vers l'asynchronous task
		/// </summary>
		private class ExportBreedingFormatDataForAsyncTask
		{
			/// <summary>
			/// client Id
			/// </summary>
			public string ClientId { get; set; }

			/// <summary>
			/// domain Id
			/// </summary>
			public int DomainId { get; set; }

			/// <summary>
			/// user directory Id
			/// </summary>
			public string UserDirectoryId { get; set; }

			/// <summary>
			/// user Id
			/// </summary>
			public Guid UserId { get; set; }

			/// <summary>
			/// profil Id
			/// </summary>
			public Guid ProfileId { get; set; }

			/// <summary>
			/// Implementation de l'export
			/// </summary>
			public IExportBreedingImplementation ExportImplementation { get; set; }

			/// <summary>
			/// farm group Id
			/// </summary>
			public Guid? FarmGroupId { get; set; }

			/// <summary>
			/// farm Id
			/// </summary>
			public Guid? FarmId { get; set; }

			/// <summary>
			/// bandes concernées
			/// </summary>
			public List<ExportBreedingProductionUnit> ProductionUnits { get; set; }

			/// <summary>
			/// Repository
			/// </summary>
			public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

			/// <summary>
			/// Filtre
			/// </summary>
			public ExportDataFilter Filter { get; set; }

			/// <summary>
			/// Balance HA ?
			/// </summary>
			public bool IsFAH { get; set; }

			/// <summary>
			/// Login de l'utilisateur
			/// </summary>
			public string UserName { get; set; }

			/// <summary>
			/// Nom de l'ordinateur
			/// </summary>
			public string ComputerName { get; set; }

			/// <summary>
			/// SpecificationId
			/// </summary>
			public int SpecificationId { get; set; }
		}

		/// <summary>
		/// Classe permettant de passer des paramètres depuis l'UI vers l'asynchronous task
		/// </summary>
		private class ExportBreedingSendDataForAsyncTask
		{
			/// <summary>
			/// Paramètres de la cible.
			/// </summary>
			public ExportDataTarget TargetParameter { get; set; }

			/// <summary>
			/// Implementation de l'export
			/// </summary>
			public IExportBreedingImplementation ExportImplementation { get; set; }

			/// <summary>
			/// bandes concernées
			/// </summary>
			public List<ExportBreedingProductionUnit> ProductionUnits { get; set; }

			/// <summary>
			/// les donnees à envoyer
			/// </summary>
			public List<ExportBreedingFormatData> FormatDatas { get; set; }

			/// <summary>
			/// le trp de la remontée des données
			/// </summary>
			public Guid TreatmentReportId { get; set; }

			/// <summary>
			/// Repository export
			/// </summary>
			public RepositoryConceptEntityKey RepositoryExportKey { get; set; }
		}
		#endregion
	}
}
