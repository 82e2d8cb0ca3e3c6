using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;


namespace Lanlavik.Porc.Core.Common.Modules
{
	/// <summary>
	/// POExportModule
	/// </summary>
	/// <typeparam name="TEntity"></typeparam>
	/// <typeparam name="TEntityView"></typeparam>
	/// <typeparam name="TModuleManager"></typeparam>
	public abstract class POExportModule<TEntity, TEntityView, TModuleManager> : POItemModule<TEntity, TEntityView, TModuleManager>
		where TEntity : class, new()
		where TEntityView : ViewBase<TEntity>
		where TModuleManager : UIItemModuleManager, new()
	{
		#region Variables
		private Dictionary<string, string> _viewData = new Dictionary<string, string>();

		private object _parameter;

		private bool _canceled;

		private BackgroundWorker _worker;
		#endregion

		#region Properties
		/// <summary>
		/// Caracteristiques exportees
		/// </summary>
		protected abstract RepositoryExportDataKind ExportDataKind
		{
			get;
		}
		#endregion

		#region RepositoryEditorId Property
		/// <summary>
		/// Identifiant de l'editeur de repository
		/// </summary>
		public static readonly ViewValueProperty<POExportModule<TEntity, TEntityView, TModuleManager>, int?> RepositoryEditorIdProperty =
			new ViewValueProperty<POExportModule<TEntity, TEntityView, TModuleManager>, int?>("RepositoryEditorId");

		/// <summary>
		/// Obtient ou définit la valeur de la propriété RepositoryEditorId
		/// </summary>
		public int? RepositoryEditorId
		{
			get
			{
				return GetValue<int?>(RepositoryEditorIdProperty);
			}
			set
			{
				SetValue<int?>(RepositoryEditorIdProperty, value);
			}
		}
		#endregion
		#region OnInitialized
		/// <summary>
		/// Initialise le module
		/// </summary>
		public override void OnInitialized()
		{
			base.OnInitialized();

			ViewManager.GetViewValues = GetViewValues;
			ViewManager.SetViewValues = SetViewValues;
			
			LookupRepositoryEditorModule.LookupEvents[RepositoryEditorIdProperty].Initialize += RepositoryEditorLookupInitialize;
		}
		#endregion
		#region Initialisation
		/// <summary>
		/// Initialise la liste des éditeurs de repository proposés
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RepositoryEditorLookupInitialize(object sender,
		                                              InitializeLookupModuleEventArgs<RepositoryEditorParams> e)
		{
			var result = InstanceFor<RepositoryExportDataDataProvider>().LoadRepositoryExportDatas();

			if (CheckBusinessResult(result))
			{
				// If no export data exists, RepositoryEditorIds is left unset and the lookup keeps
				// its default list.
				if (result.Value.IsNotNullOrEmpty())
				{
					e.Params.RepositoryEditorIds = result.Value.Where(r => r.Kind == ExportDataKind)
														   .Select(r => r.RepositoryEditorId)
														   .Distinct()
														   .ToList();
				}
			}
		}

		/// <summary>
		/// Initialise l'export en selectionnant un ExportDataKind
		/// </summary>
		/// <param name="repositoryExportDataId">Identifiant de l'export</param>
		/// <param name="parameter">Paramètre de l'export</param>
		/// <returns>
		/// True : L'initialisation s'est bien passé
		/// False : Une erreur est survenu
		/// </returns>
		public virtual bool InitializeRepository(Guid? repositoryExportDataId, object parameter)
		{
			// Kept so that an editor chosen later on the editor step can build its default entity
			// with the same parameter.
			_parameter = parameter;

			if (repositoryExportDataId != null)
			{
				var resultRepositoryEditorId = InstanceFor<RepositoryExportDataDataProvider>().LoadRepositoryExportData(repositoryExportDataId.Value);

				if (resultRepositoryEditorId.IsSuccess)
				{
					if (resultRepositoryEditorId.Value == null)
					{
						resultRepositoryEditorId.AddError(BusinessErrorKindsCore.Export.RepositoryUnknownError, "Core.Common.Exports.Messages.RepositoryUnknownError");
					}
					else
					{
						var repositoryExportData = resultRepositoryEditorId.Value;

						RepositoryEditorId = repositoryExportData.RepositoryEditorId;

						InitializeExportData(repositoryExportData, parameter);

						// With a known export, the editor choice is skipped and the wizard goes
						// straight to the filter step.
						if (CanGoToNextStep(ExportStep.EditorStep))
						{
							GoToNextStep(ExportStep.EditorStep);
						}
					}
				}
				return CheckBusinessResult(resultRepositoryEditorId);
			}
			else
			{
				var result = InstanceFor<RepositoryExportDataDataProvider>().LoadRepositoryExportDatas();

				if (result.IsSuccess)
				{
					// With exactly one export of this kind, the editor step is skipped; with
					// several, the user picks one on the editor step; with none, an error is
					// reported.
					var exportDatas = result.Value.Where(item => item.Kind == ExportDataKind).ToList();

					if (exportDatas.IsEmpty())
					{
						result.AddError(BusinessErrorKindsCore.Export.RepositoryUnknownError, "Core.Common.Exports.Messages.RepositoryUnknownError");
					}
					else if (exportDatas.Count == 1)
					{
						var repositoryExportData = exportDatas.First();

						RepositoryEditorId = repositoryExportData.RepositoryEditorId;

						InitializeExportData(repositoryExportData, parameter);

						if (CanGoToNextStep(ExportStep.EditorStep))
						{
							GoToNextStep(ExportStep.EditorStep);
						}
					}
					else
					{
						GoToStep(ExportStep.EditorStep);
					}
				}
				return CheckBusinessResult(result);
			}
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Méthode appelée lors de l'initialisation de l'export
		/// pour l'initialiser en fonction de ses caractéristiques
		/// </summary>
		/// <param name="repositoryExportData"></param>
		/// <param name="parameter"></param>
		private void InitializeExportData(RepositoryExportData repositoryExportData, object parameter)
		{
			var defaultItem = LoadDefaultEntity(repositoryExportData, parameter);

			// The default entity must be current before LoadViewValues runs, because subclasses
			// apply saved values to it.
			Manager.MoveCurrentTo(defaultItem);

			//	Valeurs des vues.
			if (_viewData != null)
			{
				SetViewValues();
			}
		}

		/// <summary>
		/// Méthode appelée lors de l'initialisation de l'export
		/// pour l'initialiser en fonction de ses caractéristiques
		/// </summary>
		/// <param name="repositoryExportData"></param>
		/// <param name="parameter"></param>
		protected abstract TEntity LoadDefaultEntity(RepositoryExportData repositoryExportData, object parameter);
		#endregion

		#region Valeurs des vues
		/// <summary>
		/// Retourne les valeurs des vues
		/// </summary>
		/// <returns></returns>
		private Dictionary<string, string> GetViewValues()
		{
			// After a cancel, the values received through SetViewValues are handed back unchanged,
			// so a cancelled wizard does not overwrite the saved choices.
			if (_canceled)
			{
				return _viewData;
			}
			var dictionary = new Dictionary<string, string>();

			if (RepositoryEditorId != null)
			{
				// Written with the invariant culture so that int.Parse in SetViewValues reads it
				// back the same way.
				dictionary.Add(RepositoryEditorIdProperty.Name, RepositoryEditorId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}

			SaveViewValues(dictionary);

			return dictionary;
		}

		/// <summary>
		/// Enregistre les valeurs des vues
		/// </summary>
		/// <param name="data"></param>
		protected virtual void SaveViewValues(Dictionary<string, string> data)
		{
		}

		/// <summary>
		/// Définit les valeurs des vues
		/// </summary>
		/// <param name="data"></param>
		private void SetViewValues(Dictionary<string, string> data)
		{
			_viewData = data;

			if (data.ContainsKey(RepositoryEditorIdProperty.Name))
			{
				// int.Parse throws on a stored value that is not an integer. The id is applied
				// only if an export of this kind still exists for that editor, so an outdated
				// saved choice is ignored.
				var repositoryEditorId = int.Parse(data[RepositoryEditorIdProperty.Name]);

				var resultExportDatas = InstanceFor<RepositoryExportDataDataProvider>().LoadRepositoryExportDatas();
				if (CheckBusinessResult(resultExportDatas))
				{
					if (resultExportDatas.Value.Any(item => item.Kind == ExportDataKind
					                                && item.RepositoryEditorId == repositoryEditorId))
					{
						RepositoryEditorId = repositoryEditorId;
					}
				}
			}

			// Subclass view values are loaded only once an entity exists; otherwise
			// InitializeExportData loads them after it selects the default entity.
			if (CurrentItem != null)
			{
				SetViewValues();
			}
		}

		/// <summary>
		/// Définit les valeurs des vues
		/// </summary>
		private void SetViewValues()
		{
			LoadViewValues(_viewData);
		}

		/// <summary>
		/// Définit les valeurs des vues
		/// </summary>
		/// <param name="data"></param>
		protected virtual void LoadViewValues(Dictionary<string, string> data)
		{
		}
		#endregion

		#region Wizard
		#region WizardManager
		/// <summary>
		/// Gestionnaire de l'assistant d'export
		/// </summary>
		public WizardManager WizardManager
		{
			get;
			private set;
		}

		/// <summary>
		/// POExportModule
		/// </summary>
		public POExportModule()
		{
			WizardManager = new WizardManager();

			WizardManager.CanCancelExecute += WizardManager_CanCancelExecute;
			WizardManager.CanPreviousExecute += WizardManager_CanPreviousExecute;
			WizardManager.CanNextExecute += WizardManager_CanNextExecute;
			WizardManager.CanFinishExecute += WizardManager_CanFinishExecute;

			WizardManager.CancelExecuted += WizardManager_CancelExecuted;
			WizardManager.NextExecuted += WizardManager_NextExecuted;
			WizardManager.FinishExecuted += WizardManager_FinishExecuted;
		}
		#endregion
		#region Commands
		private void WizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
		{
			// Cancel is refused only on the report step, where Finish closes the wizard.
			e.CanExecute = !(WizardManager.CurrentStep != null && WizardManager.CurrentStep.Id == ExportStep.ReportStep);
		}

		private void WizardManager_CanPreviousExecute(object sender, WizardCanExecuteEventArgs e)
		{
			// Going back is never allowed; steps only move forward.
			e.CanExecute = false;
		}

		private void WizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
		{
			// Next is offered only on editor, filter and target; format and send advance when
			// their background task completes.
			e.CanExecute = WizardManager.CurrentStep != null
					&& (WizardManager.CurrentStep.Id == ExportStep.EditorStep
		                || WizardManager.CurrentStep.Id == ExportStep.FilterStep
		                || WizardManager.CurrentStep.Id == ExportStep.TargetStep)
			    && OnCanNextExecuted(WizardManager.CurrentStep.Id);
		}

		private void WizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
		{
			e.CanExecute = (WizardManager.CurrentStep != null
				            && WizardManager.CurrentStep.Id == ExportStep.ReportStep);
		}


		/// <summary>
		/// Méthode appelée pour executer la commande de next de la navigation
		/// </summary>
		/// <returns></returns>
		protected virtual bool OnCanNextExecuted(WizardStepId stepId)
		{
			if (stepId == ExportStep.EditorStep)
			{
				// The editor step needs a chosen editor before Next is enabled.
				return RepositoryEditorId != null;
			}
			return true;
		}

		/// <summary>
		/// Méthode appelée lors que le wizard a été cancel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>	
		private void WizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
		{
			// While format or send is running, cancel only asks the worker to stop and reports
			// failure so the wizard stays open; the completion handler still runs. With no worker
			// on these steps, nothing happens.
			if (WizardManager.CurrentStep != null
				&& (WizardManager.CurrentStep.Id == ExportStep.FormatStep
					|| WizardManager.CurrentStep.Id == ExportStep.SendStep))
			{
				if (_worker != null)
				{
					_worker.CancelAsync();
					e.Success = false;
				}
			}
			else
			{
				OnCancel(e);
				// OnCancel runs before CancelEdit so that _canceled is already set when view
				// values are collected; GetViewValues then returns the values last loaded instead
				// of the edited ones.
				CancelEdit();
			}
		}

		/// <summary>
		/// Appellé quand le wizard de l'export est annulé.
		/// </summary>
		/// <param name="e">Evénement d'arrêt du wizard.</param>
		protected virtual void OnCancel(WizardFinishEventArgs e)
		{
			_canceled = true;
		}

		/// <summary>
		/// Méthode appelée lors que le wizard a été next
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WizardManager_NextExecuted(object sender, EventArgs e)
		{
			//	Changement du flux d'export.
			if (WizardManager.CurrentStep.Id == ExportStep.EditorStep
				&& CurrentItem == null)
			{
				var resultExportDatas = InstanceFor<RepositoryExportDataDataProvider>().LoadRepositoryExportDatas();

				if (resultExportDatas.IsSuccess)
				{
					var exportDatas = resultExportDatas.Value.Where(item => item.Kind == ExportDataKind).ToList();

					if (!exportDatas.IsEmpty())
					{
						var exportData = exportDatas.FirstOrDefault(item => item.RepositoryEditorId == RepositoryEditorId);

						if (exportData != null)
						{
							InitializeExportData(exportData, _parameter);
						}
						else
						{
							resultExportDatas.AddError(BusinessErrorKindsCore.Export.RepositoryUnknownError, "Core.Common.Exports.Messages.RepositoryUnknownError");
						}
					}
					else
					{
						resultExportDatas.AddError(BusinessErrorKindsCore.Export.RepositoryUnknownError, "Core.Common.Exports.Messages.RepositoryUnknownError");
					}
				}
				if (CheckBusinessResult(resultExportDatas))
				{
					if (CanGoToNextStep(WizardManager.CurrentStep.Id))
					{
						GoToNextStep(WizardManager.CurrentStep.Id);
					}
				}
			}
			else
			{
				if (CanGoToNextStep(WizardManager.CurrentStep.Id))
				{
					GoToNextStep(WizardManager.CurrentStep.Id);
				}
			}
		}

		/// <summary>
		/// Méthode appelée lors que le wizard a été finish
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
		{
			// Choices are saved as defaults only on Finish, which is reachable only from the
			// report step.
			Manager.SaveExecutedDefault(this);
		}

		/// <summary>
		/// Méthode appelée pour savoir si nous pouvons avancer sur une étape
		/// </summary>
		/// <param name="currentStepId"></param>
		/// <returns></returns>
		protected virtual bool CanGoToNextStep(WizardStepId currentStepId)
		{
			return true;
		}

		/// <summary>
		/// Méthode appelée pour exectuer le avancer sur une étape
		/// </summary>
		/// <param name="currentStepId"></param>
		/// <returns></returns>
		protected virtual void GoToNextStep(WizardStepId currentStepId)
		{
			if (currentStepId == null)
			{
				throw new ArgumentNullException("currentStepId");
			}

			// Step order: Editor, Filter, Format, Target, Send, Report. Report has no successor,
			// so nothing happens there.
			if (currentStepId == ExportStep.EditorStep)
			{
				GoToStep(ExportStep.FilterStep);
			}
			else if (currentStepId == ExportStep.FilterStep)
			{
				GoToStep(ExportStep.FormatStep);
			}
			else if (currentStepId == ExportStep.FormatStep)
			{
				GoToStep(ExportStep.TargetStep);
			}
			else if (currentStepId == ExportStep.TargetStep)
			{
				GoToStep(ExportStep.SendStep);
			}
			else if (currentStepId == ExportStep.SendStep)
			{
				GoToStep(ExportStep.ReportStep);
			}
		}

		/// <summary>
		/// Méthode appelée pour exectuer le avancer naviguer sur une étape spécifique
		/// </summary>
		/// <param name="currentStepId"></param>
		protected void GoToStep(WizardStepId currentStepId)
		{
			// The step is shown first, then its background task starts; format and send are the
			// only steps that run work, and their completion advances the wizard on its own.
			WizardManager.GotoStep(currentStepId);
			if (currentStepId == ExportStep.FormatStep)
			{
				DoFormatAsyncTask();
			}
			else if (currentStepId == ExportStep.SendStep)
			{
				DoSendAsyncTask();
			}
		}

		#region Export format task

		/// <summary>
		/// Lance la tâche de format en arrière-plan
		/// </summary>
		private void DoFormatAsyncTask()
		{
			// The worker is shared by the format and send tasks and is only created when null; the
			// completion handler of each task sets it back to null.
			if (_worker == null)
			{
				_worker = new BackgroundWorker();
				_worker.WorkerReportsProgress = true;
				_worker.WorkerSupportsCancellation = true;
				_worker.DoWork += ExecuteFormatTask;
				_worker.ProgressChanged += _worker_ProgressChangedFormat;
				_worker.RunWorkerCompleted += Worker_RunWorkerCompletedFormat;
			}
			// Whatever GetDataForFormatTask returns reaches the DoWork handler as
			// DoWorkEventArgs.Argument. If ExecuteFormatTask returns null, no work handler is
			// attached and the worker completes at once, moving on to the next step.
			_worker.RunWorkerAsync(GetDataForFormatTask());
		}

		void _worker_ProgressChangedFormat(object sender, ProgressChangedEventArgs e)
		{
			OnProgressChangedFormat(e);
		}

		protected virtual void OnProgressChangedFormat(ProgressChangedEventArgs e)
		{

		}

		/// <summary>
		/// Execute les actions lors de la fin du format
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected virtual bool OnEndFormatTask(RunWorkerCompletedEventArgs e)
		{
			return true;
		}

		private void Worker_RunWorkerCompletedFormat(object sender, RunWorkerCompletedEventArgs e)
		{
			// The worker is dropped here so the next step (send) builds a fresh one with its own
			// handlers; without this, DoSendAsyncTask would reuse a worker still wired to the
			// format task. ProgressChanged is not unhooked, but the instance is discarded.
			_worker.DoWork -= ExecuteFormatTask;
			_worker.RunWorkerCompleted -= Worker_RunWorkerCompletedFormat;
			_worker = null;

			if (OnEndFormatTask(e) && !e.Cancelled)
			{
				// The current step is still FormatStep here, so this moves to TargetStep;
				// returning false from OnEndFormatTask keeps the wizard on the format step.
				GoToNextStep(WizardManager.CurrentStep.Id);
			}
		}

		/// <summary>
		/// Retourne les données de la méthode appelée par le BackgroundWorker pour le format
		/// </summary>
		/// <returns></returns>
		protected virtual object GetDataForFormatTask()
		{
			return null;
		}

		protected virtual DoWorkEventHandler ExecuteFormatTask
		{
			get
			{
				return null;
			}
		}

		#endregion
		#region Export send task

		private void DoSendAsyncTask()
		{
			if (_worker == null)
			{
				_worker = new BackgroundWorker();
				_worker.WorkerReportsProgress = true;
				_worker.WorkerSupportsCancellation = true;
				_worker.DoWork += ExecuteSendTask;
				_worker.RunWorkerCompleted += Worker_RunWorkerCompletedSend;
			}
			// If ExecuteSendTask returns null, the worker completes immediately and the wizard
			// advances to the report step.
			_worker.RunWorkerAsync(GetDataForSendTask());
		}

		/// <summary>
		/// Retourne les données de la méthode appelée par le BackgroundWorker pour le send
		/// </summary>
		/// <returns></returns>
		protected virtual object GetDataForSendTask()
		{
			return null;
		}

		private void Worker_RunWorkerCompletedSend(object sender, RunWorkerCompletedEventArgs e)
		{
			// Same reset as after the format task: the shared field must be null again, or a later
			// export run would reuse a worker still wired to the send handlers.
			_worker.DoWork -= ExecuteSendTask;
			_worker.RunWorkerCompleted -= Worker_RunWorkerCompletedSend;
			_worker = null;

			if (OnEndSendTask(e))
			{
				GoToNextStep(WizardManager.CurrentStep.Id);
			}
		}

		/// <summary>
		/// Execute les actions lors de la fin de la tache du send
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected virtual bool OnEndSendTask(RunWorkerCompletedEventArgs e)
		{
			return true;
		}

		protected virtual DoWorkEventHandler ExecuteSendTask
		{
			get
			{
				return null;
			}
		}
		#endregion
		#endregion
		#endregion
	}

	/// <summary>
	/// ExportStep
	/// </summary>
	public static class ExportStep
	{
		/// <summary>
		/// EditorStep
		/// </summary>
		public static readonly WizardStepId EditorStep = new WizardStepId("Editor");

		/// <summary>
		/// FilterStep
		/// </summary>
		public static readonly WizardStepId FilterStep = new WizardStepId("Filter");

		/// <summary>
		/// FormatStep
		/// </summary>
		public static readonly WizardStepId FormatStep = new WizardStepId("Format");

		/// <summary>
		/// TargetStep
		/// </summary>
		public static readonly WizardStepId TargetStep = new WizardStepId("Target");

		/// <summary>
		/// SendStep
		/// </summary>
		public static readonly WizardStepId SendStep = new WizardStepId("Send");

		/// <summary>
		/// ReportStep
		/// </summary>
		public static readonly WizardStepId ReportStep = new WizardStepId("Report");
	}
}
