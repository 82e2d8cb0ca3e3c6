/*
 * Drives a wizard that exports health data for chosen production units. It loads the units
 * available in the current farm context and builds the entity from an export implementation
 * created by reflection from the repository's class name. It then checks the filter and target
 * steps and runs two background tasks: one formats, one sends. The format task opens a treatment
 * report and either queues one server task per format step and polls their status every second, or
 * streams each step's data in its own thread. Its output is kept in _formatDatas and its report id
 * on the current item; the send task later reads both to deliver the data and end the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.IO;
using System.Data;
using System.Threading;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data.Task;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.TreatmentReports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Health.Exports.ExportHealth;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Treatment;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Tasks;
using Lanlavik.Progiciel.Task;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// The module </summary>
    public class ExportHealthModule : POExportModule<UIExportHealth, UIExportHealthView, ExportHealthModuleManager>
    {
        #region Private Variables

        /// <summary>
        /// Created in LoadDefaultEntity from the repository's implementation class name. Until then
        /// it is null and the title properties fall back to resource strings. Once set, it supplies
        /// the target, the filter, the format steps and the sending logic.
        /// </summary>
        private IExportHealthImplementation _exportImplementation;
        /// <summary>
        /// Filled only when the format task ends successfully in OnEndFormatTask, then handed to
        /// the send task by GetDataForSendTask.
        /// </summary>
        private List<ExportHealthFormatData> _formatDatas;

        #endregion

        #region Override Functions

        /// <summary>
        /// Get the kind of repository export data </summary>
        protected override RepositoryExportDataKind ExportDataKind
        {
            get
            {
                // Tells the base module which kind of repository export data this module handles.
                return RepositoryExportDataKind.Health;
            }
        }

        /// <summary>
        /// Get the title to show in the form </summary>
        public string FormTitle
        {
            get
            {
                // Before LoadDefaultEntity creates the implementation there is nothing to ask, so
                // the generic resource text is used.
                if (_exportImplementation != null)
                {
                    return _exportImplementation.Title;
                }

                return Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Exports.ExportHealthForm.FormTitle");
            }
        }

        /// <summary>
        /// Get the title of the filter area </summary>
        public string FilterTitle
        {
            get
            {
                // Same fallback as FormTitle: the implementation's text once it exists, otherwise
                // the generic resource.
                if (_exportImplementation != null)
                {
                    return _exportImplementation.FilterTitle;
                }

                return Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Exports.ExportHealthFilterControl.Title");
            }
        }

        /// <summary>
        /// Initialize the repository </summary>
        public override bool InitializeRepository(Guid? repositoryExportDataId, object parameter)
        {
            bool isInitialized = false;
            // A null id becomes the default Guid through GetValueOrDefault before the repository
            // data is loaded.
            var repositoryExportDataResult = InstanceFor<RepositoryExportDataDataProvider>().LoadRepositoryExportData(repositoryExportDataId.GetValueOrDefault());
            if (CheckBusinessResult(repositoryExportDataResult))
            {
                // The user, profile, farm group and farm of the current navigation context,
                // together with the repository key, limit which production units the service
                // returns.
                var navigationContext = InstanceFor<NavigationDataProvider>().CurrentNavigationContext;
                var productionUnitsResult = ServiceProviderHelper<IExportHealthService>.Instance.LoadProductionUnits(
                    navigationContext.POContext.UserId, navigationContext.POContext.ProfileId, navigationContext.FarmGroupId, navigationContext.FarmId,
                    repositoryExportDataResult.Value.Key);
                if (CheckBusinessResult(productionUnitsResult))
                {
                    // With no production unit there is nothing to select at the filter step. The
                    // user is told, and the method returns false without initializing the base.
                    if (EnumerableHelper.IsNullOrEmpty(productionUnitsResult.Value))
                    {
                        DialogBox.ShowInformation("Core.Health.Exports.Messages.NoProductionUnit");
                    }
                    else
                    {
                        // The loaded units go to the base as its parameter. LoadDefaultEntity
                        // casts its parameter to List<ExportHealthProductionUnit>, so the value
                        // must keep that type.
                        isInitialized = base.InitializeRepository(repositoryExportDataId, productionUnitsResult.Value);
                    }
                }
            }

            return isInitialized;
        }

        /// <summary>
        /// Load the entity used by default by the form </summary>
        protected override UIExportHealth LoadDefaultEntity(RepositoryExportData repositoryExportData, object parameter)
        {
            // Type.GetType resolves the class name stored on the repository. A name it cannot
            // resolve gives null and leads to the TypeAccessException below.
            var implementationType = Type.GetType(repositoryExportData.ImplementationClassName);
            // Activator.CreateInstance needs a public parameterless constructor, and the 'as' cast
            // yields null when the created type does not implement IExportHealthImplementation.
            if (implementationType != null)
            {
                // Create the implementation to use
                _exportImplementation = (Activator.CreateInstance(implementationType) as IExportHealthImplementation);
            }
            else
            {
                throw new TypeAccessException(string.Format(CultureInfo.InvariantCulture, "Cannot find {0} type", repositoryExportData.ImplementationClassName));
            }

            // The explicit cast throws InvalidCastException if the parameter is not the unit list
            // handed on by InitializeRepository.
            var productionUnits = (List<ExportHealthProductionUnit>)parameter;
            // With exactly one unit, the implementation pre-fills its filter from that unit. With
            // several, the filter keeps its own defaults.
            if (productionUnits.Count == 1)
            {
                _exportImplementation.InitializeFilter(productionUnits[0]);
            }

            // Target and Filter are taken from the implementation, so the target and filter steps
            // edit its objects. The whole unit list is exposed for selection.
            var entity = new UIExportHealth()
            {
                RepositoryExportKey = repositoryExportData.Key,
                Target = _exportImplementation.Target,
                Filter = _exportImplementation.Filter,
                ProductionUnits = productionUnits
            };

            return entity;
        }

        /// <summary>
        /// Save all the values of the view </summary>
        protected override void SaveViewValues(Dictionary<string, string> data)
        {
            // The base values are written first. The target's serialized state is then added under
            // the TargetProperty name, which must not already be a key, since Dictionary.Add
            // throws on a duplicate.
            base.SaveViewValues(data);

            if (CurrentItem != null && CurrentItem.Target != null)
            {
                // The target is cast to IExportHealthDataTargetView, which turns its settings into
                // a single string.
                data.Add(UIExportHealthView.TargetProperty.Name, (CurrentItem.Target as IExportHealthDataTargetView).GetDataForView());
            }
        }

        /// <summary>
        /// Load all the values of the view </summary>
        protected override void LoadViewValues(Dictionary<string, string> data)
        {
            base.LoadViewValues(data);

            // Restores only when a saved value exists and a target has been created, so a run with
            // no saved data leaves the target as the implementation built it.
            if (data.ContainsKey(UIExportHealthView.TargetProperty.Name) && CurrentItem.Target != null)
            {
                (CurrentItem.Target as IExportHealthDataTargetView).InitializeDataFromView(data[UIExportHealthView.TargetProperty.Name]);
            }
        }

        /// <summary>
        /// Call when a test must be done to determine if the step can be executed or not </summary>
        protected override bool OnCanNextExecuted(WizardStepId stepId)
        {
            if (stepId == ExportStep.FilterStep)
            {
                // The filter step can only move on once at least one production unit is selected.
                return CurrentItem.ProductionUnits.SelectedItems.Count > 0; // Minimum a pu of the selected farms
            }
            else if (stepId == ExportStep.TargetStep)
            {
                // On the target step, whether Next is enabled depends on the target's own IsValid.
                return (CurrentItem.Target as IExportHealthDataTargetView).IsValid();
            }

            return base.OnCanNextExecuted(stepId);
        }

        /// <summary>
        /// Validate the datas and go to the step if datas are valid </summary>
        protected override bool CanGoToNextStep(WizardStepId currentStepId)
        {
            if (currentStepId == null)
            {
                throw new ArgumentNullException("currentStep");
            }

            // When leaving the editor step, the units are sorted by site number and a lone unit is
            // selected before the filter step shows them.
            if (currentStepId == ExportStep.EditorStep)
            {
                // Sort by site number: do it here because the order can be changed by the user during the selection
                CurrentItem.ProductionUnits.SortDescriptions.Add(new SortDescription("SiteNumber", ListSortDirection.Ascending));
                // Select the PU if only one exist
                if (CurrentItem.ProductionUnits.Count == 1)
                {
                    // Matches the pre-filled filter from LoadDefaultEntity: a single unit is
                    // selected without user action.
                    CurrentItem.ProductionUnits[0].IsSelected = true;
                }
            }
            else if (currentStepId == ExportStep.FilterStep)
            {
                // Check the filters
                var productionUnits = CurrentItem.ProductionUnits.SelectedItems.Select(item => item.Entity).ToList();

                // IsValid receives the entities of the selected units. Its result carries
                // violations and a Value that must be true to proceed.
                var validationResult = (CurrentItem.Filter as IExportHealthDataFilterView).IsValid(productionUnits);
                if (CheckBusinessResult(validationResult.ChangeViolationsPath(CurrentItem)) && validationResult.Value)
                {
                    // Sometimes, some PU are selected even if they must not and so, unselect them
                    var invalidProductionUnits = new List<ExportHealthProductionUnitView>();
                    // Any selected unit whose id is no longer in the list given to IsValid is
                    // collected for unselection. For example, with three units selected and only
                    // two ids left in the list after validation, the third is unselected.
                    foreach (var productionUnit in CurrentItem.ProductionUnits.SelectedItems)
                    {
                        if (!productionUnits.Any(item => GuidHelper.IsEqual(item.Id, productionUnit.Id)))
                        {
                            invalidProductionUnits.Add(productionUnit);
                        }
                    }

                    // Collecting first and unselecting afterwards keeps SelectedItems unchanged
                    // while it is being enumerated.
                    foreach (var invalidProductionUnit in invalidProductionUnits)
                    {
                        invalidProductionUnit.IsSelected = false;
                    }
                }

                // Both a successful result and a true Value are required; otherwise the wizard
                // stays on the filter step.
                return validationResult.IsSuccess && validationResult.Value;
            }
            else if (currentStepId == ExportStep.TargetStep)
            {
                // Check on the target decides whether the target step can be left, while IsValid
                // in OnCanNextExecuted only drives the button state.
                return (CurrentItem.Target as IExportHealthDataTargetView).Check();
            }

            return base.CanGoToNextStep(currentStepId);
        }

        /// <summary>
        /// Go to the next step </summary>
        protected override void GoToNextStep(WizardStepId currentStepId)
        {
            // On leaving the format step, the target receives the updating entities of the
            // selected units.
            if (currentStepId == ExportStep.FormatStep)
            {
                (CurrentItem.Target as IExportHealthDataTargetView).Initialize(CurrentItem.ProductionUnits.SelectedItems.Select(view => view.UpdatingEntity).ToList());
            }

            base.GoToNextStep(currentStepId);
        }

        /// <summary>
        /// Call when cancel executed </summary>
        protected override void OnCancel(WizardFinishEventArgs e)
        {
            base.OnCancel(e);

            // On the target step, the report opened by the format task has not yet been ended by
            // the send task. It is therefore ended as Cancelled here when an id exists.
            if (WizardManager.CurrentStep != null && WizardManager.CurrentStep.Id == ExportStep.TargetStep && !GuidHelper.IsNullOrEmpty(CurrentItem.TreatmentReportId))
            {
                ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(
                    CurrentItem.TreatmentReportId, POTreatmentType.Export, Lanlavik.Progiciel.Data.Treatment.TreatmentState.Cancelled);
            }
        }

        /// <summary>
        /// Gets the task to execute to format the datas </summary>
        protected override DoWorkEventHandler ExecuteFormatTask
        {
            get
            {
                // The handler casts e.Argument to ExportHealthFormatDataForAsyncTask, the type
                // that GetDataForFormatTask builds.
                return FormatTaskAsync;
            }
        }

        /// <summary>
        /// Format the datas Task </summary>
        private void FormatTaskAsync(object sender, DoWorkEventArgs e)
        {
            // As a BackgroundWorker DoWork handler it runs off the UI thread. It reads only the
            // snapshot in e.Argument and reports back through ReportProgress and the result.
            var worker = sender as BackgroundWorker;
            // The result value exists from the start, so TreatmentReportId and Datas can be filled
            // in stages and returned even after a failure.
            var result = new BusinessResult<UIExportHealthFormatTaskResult>();
            result.Value = new UIExportHealthFormatTaskResult();
            var paramForAsync = e.Argument as ExportHealthFormatDataForAsyncTask;

            List<ExportHealthTask> exports = null;
            List<ExportHealthFormatData> formatDatas = null;

            // Create the export id
            var everyTimeResult = ServiceProviderHelper<IPOTreatmentReportService>.Instance.CreateTreatmentReport(
                paramForAsync.UserName, paramForAsync.ComputerName, paramForAsync.ExportImplementation.TreatmentReportTitle, POTreatmentType.Export);
            // Service calls are merged into this one result, and the later stages test IsSuccess
            // before they run.
            result.Merge(everyTimeResult);
            if (result.IsSuccess)
            {
                // The new report id goes back in the result, so OnEndFormatTask can store it on
                // the current item even if later stages fail.
                result.Value.TreatmentReportId = everyTimeResult.Value;

                // Get the format steps
                formatDatas = paramForAsync.ExportImplementation.GetFormatSteps(paramForAsync.ProductionUnits, paramForAsync.Filter);

                // GetFormatSteps has split the work into format steps, each with its own unit ids
                // and treatment dates. The first label shows 0 formatted out of the number of
                // selected units.
                worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Health.Exports.ExportHealthFormatControl.ProgressFormat", Parameters = new object[] { 0, paramForAsync.ProductionUnits.Count } });
            }

            if (result.IsSuccess)
            {
                // IsFAH selects the queued path: one server task per format step, run by the task
                // queue and polled from here. Otherwise each step is streamed in this thread.
                if (paramForAsync.IsFAH)
                {
                    // Add tasks
                    exports = new List<ExportHealthTask>();
                    // Each format step becomes one queued task carrying its unit ids and date
                    // range. All of them share the same treatment report id.
                    foreach (var formatData in formatDatas)
                    {
                        // The token joins user id, client id and the current tick count. The task
                        // is queued at low priority in the client's domain.
                        var taskQueueParameter = new AddTaskInQueueParameters
                        {
                            LaunchingCommand = ".\\PO.Application.exe",
                            LaunchingParameters = "/novisual",
                            Token = string.Format(CultureInfo.InvariantCulture, "UserId={0};ClientId={1};Timestamp={2}", paramForAsync.UserId, paramForAsync.ClientId, DateTime.Now.Ticks),
                            OwnerId = Guid.Empty,
                            OwnerInfos = string.Empty,
                            TaskId = POTask.ExportHealth,
                            DomainId = paramForAsync.DomainId,
                            Priority = TaskPriority.Low
                        };
                        var taskParameter = new ExportHealthTaskParameter
                        {
                            FarmGroupId = paramForAsync.FarmGroupId,
                            FarmId = paramForAsync.FarmId,
                            ProductionUnitIds = formatData.ProductionUnitIds,
                            RepositoryId = paramForAsync.RepositoryExportKey,
                            StartTreatmentDate = formatData.StartTreatmentDate,
                            EndTreatmentDate = formatData.EndTreatmentDate,
                            TreatmentReportId = result.Value.TreatmentReportId,
                            SpecificationId = paramForAsync.SpecificationId,
                        };
                        // The export object holds the queue and task parameters, and later the
                        // queue id and status that the polling below updates.
                        var export = new ExportHealthTask { Task = taskQueueParameter, Parameter = taskParameter };
                        exports.Add(export);

                        // Add the task in the queue
                        var addTaskInQueueResult = ServiceProviderHelper<IPOTaskService>.Instance.AddTaskInQueue(
                            export.Task, SerializerHelper.Serialize(typeof(ExportHealthTaskParameter), export.Parameter));
                        // The task parameter is serialized with SerializerHelper and sent with the
                        // task. A failure stops queuing, so later steps stay unqueued and the
                        // polling is skipped.
                        result.Merge(addTaskInQueueResult);
                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        // The queue id is what the status checks, cancellation, error loading and
                        // data loading all refer to.
                        export.TaskQueueId = addTaskInQueueResult.Value;
                    }

                    if (result.IsSuccess)
                    {
                        // The tasks are executed waits to see the result (done or failed)
                        do
                        {
                            // Check the cancellation
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                // The label switches to the cancel message. Later progress updates
                                // are skipped while cancellation is pending.
                                worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Health.Exports.ExportHealthFormatControl.CancelFormat" });

                                // Tasks still waiting or running are cancelled and marked
                                // CancellationRequested, which counts as final so the loop can
                                // end. Tasks already final are left alone, so later passes do not
                                // cancel them again.
                                foreach (var export in exports)
                                {
                                    if (export.TaskStatus == QueueTaskStatus.WaitingExecution || export.TaskStatus == QueueTaskStatus.Running)
                                    {
                                        var cancelTaskResult = ServiceProviderHelper<IPOTaskService>.Instance.CancelTask(export.Task.TaskId, export.TaskQueueId);
                                        result.Merge(cancelTaskResult);
                                        if (result.IsSuccess)
                                        {
                                            export.TaskStatus = QueueTaskStatus.CancellationRequested;
                                        }
                                    }
                                }
                            }

                            // Wait to see if something has been done on tasks
                            Thread.Sleep(1000);

                            // Check the task status
                            foreach (var export in exports)
                            {
                                // Only tasks not yet final are queried, and the pass stops at the
                                // first one whose fresh status is still not final. With three
                                // tasks where the first succeeded and the second now returns
                                // Running, the second is queried and the third waits for the next
                                // pass.
                                if (export.TaskStatus != QueueTaskStatus.Succeeded && export.TaskStatus != QueueTaskStatus.Done && export.TaskStatus != QueueTaskStatus.CancellationRequested)
                                {
                                    // Check only is not Succeeded, Done or CancellationRequested (which are final stats)
                                    var taskQueueStatus = ServiceProviderHelper<Lanlavik.Progiciel.Task.ITaskManagerService>.Instance.GetQueueTaskStatus(export.TaskQueueId);
                                    result.Merge(taskQueueStatus);
                                    if (result.IsSuccess)
                                    {
                                        export.TaskStatus = taskQueueStatus.Value;
                                    }

                                    if (!result.IsSuccess)
                                    {
                                        break;      // Stop if an error is occurred
                                    }
                                    else if (taskQueueStatus.Value != QueueTaskStatus.Succeeded && taskQueueStatus.Value != QueueTaskStatus.CancellationRequested && taskQueueStatus.Value != QueueTaskStatus.Done)
                                    {
                                        break;      // It shows new information, stop to search the next information
                                    }
                                }
                            }

                            if (!worker.CancellationPending)
                            {
                                // Progress counts tasks in a final state (Succeeded, Done or
                                // CancellationRequested) against the number of selected units, not
                                // the number of tasks, for example {2, 5}.
                                worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Health.Exports.ExportHealthFormatControl.ProgressFormat", Parameters = new object[] { exports.Count(item => item.TaskStatus == QueueTaskStatus.Succeeded || item.TaskStatus == QueueTaskStatus.CancellationRequested || item.TaskStatus == QueueTaskStatus.Done), paramForAsync.ProductionUnits.Count } });
                            }

                            // A failed status query ends the polling even while tasks are still
                            // running.
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }
                        while (exports.Any(item => item.TaskStatus != QueueTaskStatus.Succeeded && item.TaskStatus != QueueTaskStatus.CancellationRequested && item.TaskStatus != QueueTaskStatus.Done));
                    }

                    // After polling, a pending cancellation deletes the exported data of every
                    // task that was asked to cancel, by its queue id.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        foreach (var export in exports)
                        {
                            if (export.TaskStatus == QueueTaskStatus.CancellationRequested)
                            {
                                // Delete the exported data
                                ServiceProviderHelper<IExportDataService>.Instance.DeleteData(export.TaskQueueId);
                            }
                        }
                    }

                    // Here Done is handled as a failed run, distinct from Succeeded. The first
                    // Done task adds one ExportTaskFailedError and the scan stops. The error uses
                    // the error text stored for that task when there is any, else a generic
                    // message.
                    if (result.IsSuccess && !worker.CancellationPending)
                    {
                        //check if some pus was give error messages
                        foreach (var export in exports)
                        {
                            if (export.TaskStatus == QueueTaskStatus.Done)
                            {
                                //load error message
                                var errorResult = ServiceProviderHelper<IExportDataService>.Instance.LoadErrorData(export.TaskQueueId);
                                result.Merge(errorResult);
                                if (!String.IsNullOrEmpty(errorResult.Value))
                                {
                                    result.AddError(BusinessErrorKindsCore.Export.ExportTaskFailedError, errorResult.Value);
                                    break;
                                }
                                else
                                {
                                    result.AddError(BusinessErrorKindsCore.Export.ExportTaskFailedError, "Core.Health.Exports.Messages.ExportTaskFailed");
                                    break;
                                }
                            }
                        }
                        // Data is loaded only when no task reported failure and no cancellation is
                        // pending.
                        if (result.IsSuccess && !worker.CancellationPending)
                        {
                            // Load the datas
                            worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Health.Exports.ExportHealthFormatControl.ProgressLoad" });
                            foreach (var export in exports)
                            {
                                // Each task's output is fetched as a stream by its queue id.
                                var streamResult = ServiceProviderHelper<IExportDataServiceStreaming>.Instance.LoadData(new ExportDataLoadParameter { ExportId = export.TaskQueueId });
                                result.Merge(streamResult.Br);
                                if (result.IsSuccess)
                                {
                                    string compressedDatas = string.Empty;
                                    // The stream holds Base64 text of GZip-compressed data. It is
                                    // read in full, decoded from Base64, then uncompressed to a
                                    // string with Ionic.Zlib.
                                    using (var reader = new StreamReader(streamResult.Stream))
                                    {
                                        compressedDatas = reader.ReadToEnd();
                                    }

                                    var unzippedString = global::Ionic.Zlib.GZipStream.UncompressString(Convert.FromBase64String(compressedDatas));
                                    streamResult.Stream.Close();
                                    // A new format data is built from the task parameter's unit
                                    // ids and dates, so the results follow the order in which the
                                    // tasks were queued.
                                    result.Value.Datas.Add(new ExportHealthFormatData
                                    {
                                        FormatData = unzippedString,
                                        ProductionUnitIds = export.Parameter.ProductionUnitIds,
                                        StartTreatmentDate = export.Parameter.StartTreatmentDate,
                                        EndTreatmentDate = export.Parameter.EndTreatmentDate
                                    });
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Format step by step
                    for (int iFormatData = 0; iFormatData < formatDatas.Count; iFormatData++)
                    {
                        // In-thread path: the format steps from GetFormatSteps are filled in place
                        // with the streamed text and added to the result.
                        var formatData = formatDatas[iFormatData];

                        // Cancellation is checked before each step, so a step already being
                        // streamed finishes before the loop stops.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Health.Exports.ExportHealthFormatControl.CancelFormat" });
                            break;
                        }

                        // The service formats and streams the data for the step's units and date
                        // range, tagged with the treatment report id.
                        var streamResult = ServiceProviderHelper<IExportHealthServiceStreaming>.Instance.LoadData(
                            new ExportHealthLoadStreamingParameter
                            {
                                ProductionUnitIds = formatData.ProductionUnitIds,
                                FarmGroupId = paramForAsync.FarmGroupId,
                                FarmId = paramForAsync.FarmId,
                                RepositoryExportKey = paramForAsync.RepositoryExportKey,
                                TreatmentReportId = result.Value.TreatmentReportId,
                                StartTreatmentDate = formatData.StartTreatmentDate,
                                EndTreatmentDate = formatData.EndTreatmentDate,
                                SpecificationId = UserContext.Current.Specification.Id
                            });
                        result.Merge(streamResult.Br);
                        if (result.IsSuccess)
                        {
                            using (var reader = new StreamReader(streamResult.Stream))
                            {
                                // Unlike the queued path, the text is kept as read, with no Base64
                                // or GZip decoding.
                                formatData.FormatData = reader.ReadToEnd();
                            }
                            streamResult.Stream.Close();
                            result.Value.Datas.Add(formatData);
                        }

                        // Progress after each step: with three units and three steps, the second
                        // step reports {2, 3}. The total is the number of selected units, not the
                        // number of steps.
                        if (!worker.CancellationPending)
                        {
                            // Progress for one farm formatted
                            worker.ReportProgress(0, new ProgressReportData { ResourceId = "Core.Health.Exports.ExportHealthFormatControl.ProgressFormat", Parameters = new object[] { iFormatData + 1, paramForAsync.ProductionUnits.Count } });
                        }
                    }
                }
            }

            // A cancelled run that had not failed ends its treatment report as Cancelled, but only
            // when a report id was created.
            if (result.IsSuccess && worker.CancellationPending)
            {
                e.Cancel = true;

                // Close the treatment report
                if (!GuidHelper.IsNullOrEmpty(result.Value.TreatmentReportId))
                {
                    result.Merge(ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(
                        result.Value.TreatmentReportId, POTreatmentType.Export, Lanlavik.Progiciel.Data.Treatment.TreatmentState.Cancelled));
                }
            }

            // When e.Cancel is true, the completed event reports Cancelled. OnEndFormatTask tests
            // that before it reads Result.
            e.Result = result;
        }

        /// <summary>
        /// Get the data passed to the task to format </summary>
        protected override object GetDataForFormatTask()
        {
            // Everything the worker needs is captured here on the calling thread: context ids, the
            // implementation, the selected units' entities and the filter's updating entity. IsFAH
            // is true for both the FAH and FAH_V2 hosting types.
            return new ExportHealthFormatDataForAsyncTask
            {
                ClientId = ClientContext.Current.ClientId,
                DomainId = ClientContext.Current.DomainId,
                UserId = ClientContext.Current.UserId,
                FarmGroupId = NavigationDataProvider.GlobalNavigationContext.FarmGroupId,
                FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId,
                ExportImplementation = _exportImplementation,
                RepositoryExportKey = CurrentItem.RepositoryExportKey,
                ProductionUnits = (from productionUnit in CurrentItem.ProductionUnits.SelectedItems select productionUnit.Entity).ToList(),
                Filter = CurrentItem.Filter.UpdatingEntity,
                IsFAH = (Lanlavik.Progiciel.ServiceApplicationConfigurationHelper.HostingType == Lanlavik.Progiciel.Data.Domain.HostingType.FAH_V2 || Lanlavik.Progiciel.ServiceApplicationConfigurationHelper.HostingType == Lanlavik.Progiciel.Data.Domain.HostingType.FAH),
                UserName = ClientContext.Current.AuthenticatedUser.Login,
                ComputerName = Environment.MachineName,
                SpecificationId = UserContext.Current.Specification.Id
            };
        }

        /// <summary>
        /// Send the Progress status </summary>
        protected override void OnProgressChangedFormat(ProgressChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // Only ProgressReportData payloads change the label. The resource id is formatted with
            // its parameters, for example ProgressFormat with {2, 5}.
            if (e.UserState != null && e.UserState is ProgressReportData)
            {
                var data = e.UserState as ProgressReportData;
                if (data != null)
                {
                    // BeginEdit comes before the label is set, as in the other places that change
                    // the current item.
                    CurrentItem.BeginEdit();
                    CurrentItem.ProgressFormatLabel = Lanlavik.ApplicationResources.Instance.GetString(data.ResourceId, data.Parameters);
                }
            }
        }

        /// <summary>
        /// Method called when the task to format the datas is ended </summary>
        protected override bool OnEndFormatTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            // Returns false when the run was cancelled or failed, true otherwise.
            bool treatmentSuccess = true;

            var result = new BusinessResult();
            // An exception thrown in the worker arrives as e.Error and becomes an ExceptionError.
            if (e.Error != null)
            {
                result.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
            }
            else if (e.Cancelled)
            {
                treatmentSuccess = false;
                // A cancelled format sends the wizard back to the filter step, where the selection
                // can be changed.
                GoToStep(ExportStep.FilterStep);
            }
            else if (e.Result != null)
            {
                // The report id is stored even when the result failed, so OnCancel and the report
                // command can use it.
                var taskResult = e.Result as BusinessResult<UIExportHealthFormatTaskResult>;
                result.Merge(taskResult);
                CurrentItem.BeginEdit();
                CurrentItem.TreatmentReportId = taskResult.Value.TreatmentReportId;

                if (result.IsSuccess)
                {
                    // Only a successful run replaces the formatted data that the send task will
                    // use.
                    _formatDatas = taskResult.Value.Datas;
                }
            }

            // Any failure marks the item in error, shows all violation messages and jumps to the
            // report step.
            if (!result.IsSuccess)
            {
                treatmentSuccess = false;

                CurrentItem.BeginEdit();
                CurrentItem.IsError = true;
                CurrentItem.ErrorMessage = result.GetAllViolationMessages();
                GoToStep(ExportStep.ReportStep);
            }

            return treatmentSuccess;
        }

        /// <summary>
        /// Gets the task to execute to send the datas </summary>
        protected override DoWorkEventHandler ExecuteSendTask
        {
            get
            {
                return SendTaskAsync;
            }
        }

        /// <summary>
        /// Send the data Task </summary>
        private void SendTaskAsync(object sender, DoWorkEventArgs e)
        {
            // Also runs in a worker. paramForAsync is the snapshot built by GetDataForSendTask.
            var worker = sender as BackgroundWorker;
            var paramForAsync = e.Argument as ExportHealthSendDataForAsyncTask;

            // The implementation delivers the formatted data for the selected units to the chosen
            // target.
            var result = paramForAsync.ExportImplementation.SendData(
                paramForAsync.TargetParameter, paramForAsync.ProductionUnits, paramForAsync.FormatDatas);
            // If sending succeeded but cancellation was requested, the run is only marked
            // cancelled. The report is not ended and the export history is not updated.
            if (result.IsSuccess && worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                //update report
                var treatementState = Lanlavik.Progiciel.Data.Treatment.TreatmentState.Done;
                // Report state: Failed when sending failed, DoneWithErrors when it succeeded with
                // violations, Done otherwise.
                if (!result.IsSuccess)
                {
                    treatementState = Lanlavik.Progiciel.Data.Treatment.TreatmentState.Failed;
                }
                else if (result.HasViolations())
                {
                    treatementState = Lanlavik.Progiciel.Data.Treatment.TreatmentState.DoneWithErrors;
                }
                result.Merge(ServiceProviderHelper<IPOTreatmentReportService>.Instance.EndTreatmentReport(
                    paramForAsync.TreatmentReportId, POTreatmentType.Export, treatementState));

                // The export history records the current time and the date range of the first
                // format data, so FormatDatas must hold at least one item.
                result.Merge(ServiceProviderHelper<IExportDataService>.Instance.UpdateLastExportDataHistory(
                    paramForAsync.RepositoryExportKey, paramForAsync.ProductionUnits.Select(item => item.Id).ToList(),
                    DateTime.Now, paramForAsync.FormatDatas[0].StartTreatmentDate, paramForAsync.FormatDatas[0].EndTreatmentDate));
            }

            e.Result = result;
        }

        /// <summary>
        /// Get the data passed to the task to send </summary>
        protected override object GetDataForSendTask()
        {
            // Snapshot for the send worker: the target's updating entity, the selected units, the
            // data kept by OnEndFormatTask and the report id it stored.
            return new ExportHealthSendDataForAsyncTask
            {
                ExportImplementation = _exportImplementation,
                TargetParameter = CurrentItem.Target.UpdatingEntity,
                ProductionUnits = (from productionUnit in CurrentItem.ProductionUnits.SelectedItems select productionUnit.Entity).ToList(),
                FormatDatas = _formatDatas,
                TreatmentReportId = CurrentItem.TreatmentReportId,
                RepositoryExportKey = CurrentItem.RepositoryExportKey
            };
        }

        /// <summary>
        /// Method called when the task to send the datas is ended </summary>
        protected override bool OnEndSendTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            var result = new BusinessResult();
            bool treatmentSuccess = true;

            // Same handling as OnEndFormatTask, except that cancellation returns to the target
            // step and a failure only flags the item, without changing step.
            if (e.Error != null)
            {
                result.AddError(BusinessErrorKindsCore.Export.ExceptionError, e.Error.Message);
            }
            else if (e.Cancelled)
            {
                treatmentSuccess = false;
                GoToStep(ExportStep.TargetStep);
            }
            else if (e.Result != null)
            {
                result.Merge(e.Result as BusinessResult);
            }

            if (!result.IsSuccess)
            {
                CurrentItem.BeginEdit();
                CurrentItem.IsError = true;
                CurrentItem.ErrorMessage = result.GetAllViolationMessages();
            }

            // Returns false only for cancellation. A failure still returns true, with IsError set
            // on the item.
            return treatmentSuccess;
        }

        #endregion

        #region Internal Classes

        /// <summary>
        /// Class used to format datas asynchronously </summary>
        private class ExportHealthFormatDataForAsyncTask
        {
            public string ClientId { get; set; }

            public int DomainId { get; set; }

            public string UserId { get; set; }

            public Guid? FarmGroupId { get; set; }

            public Guid? FarmId { get; set; }

            public IExportHealthImplementation ExportImplementation { get; set; }

            /// <summary>
            /// Entities of the selected units. Their count is the progress total shown during
            /// formatting.
            /// </summary>
            public List<ExportHealthProductionUnit> ProductionUnits { get; set; }

            public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

            /// <summary>
            /// The filter's updating entity, passed to GetFormatSteps with the units.
            /// </summary>
            public ExportDataFilter Filter { get; set; }

            /// <summary>
            /// True for the FAH and FAH_V2 hosting types; it selects the queued path in
            /// FormatTaskAsync.
            /// </summary>
            public bool IsFAH { get; set; }

            /// <summary>
            /// The login and machine name go to CreateTreatmentReport at the start of formatting.
            /// </summary>
            public string UserName { get; set; }

            public string ComputerName { get; set; }

            /// <summary>
            /// Read by the queued path. The in-thread path takes the specification from UserContext
            /// instead.
            /// </summary>
            public int SpecificationId { get; set; }
        }

        /// <summary>
        /// Class used to send datas asynchronously </summary>
        private class ExportHealthSendDataForAsyncTask
        {
            /// <summary>
            /// Get or sets the target </summary>
            public ExportDataTarget TargetParameter { get; set; }

            /// <summary>
            /// Get or sets the implementation </summary>
            public IExportHealthImplementation ExportImplementation { get; set; }

            /// <summary>
            /// Get or sets the datas to export </summary>
            public List<ExportHealthProductionUnit> ProductionUnits { get; set; }

            /// <summary>
            /// Get or sets the format datas </summary>
            public List<ExportHealthFormatData> FormatDatas { get; set; }

            /// <summary>
            /// Get or sets the treatment report of export </summary>
            public Guid TreatmentReportId { get; set; }

            /// <summary>
            /// Get or sets the repository definition </summary>
            public RepositoryConceptEntityKey RepositoryExportKey { get; set; }
        }

        #endregion

        #region Inner Command

        /// <summary>
        /// View Command to show result report </summary>
        public static readonly ViewCommandProperty<ExportHealthModule> ShowReportCommandProperty = new ViewCommandProperty<ExportHealthModule>("ShowReportCommand", ShowReportCommandProperty_Execute);
        /// <summary>
        /// Executing the command reads the treatment report id that OnEndFormatTask stored on the
        /// current item.
        /// </summary>
        public ViewCommand ShowReportCommand { get { return GetValue(ShowReportCommandProperty); } }
        private static void ShowReportCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ExportHealthModule> e)
        {
            Wait.ShowWaitStatus();

            // Get the report
            TreatmentReportResponse report = null;

            // Get data from server
            TreatmentReportParameters parameters = new TreatmentReportParameters();
            // The request names the current domain, the stored report id and the Export treatment
            // type by its numeric value.
            var treatmentReport = new Lanlavik.Progiciel.Data.Treatment.TreatmentReport();
            treatmentReport.DomainId = ClientContext.Current.DomainId;
            treatmentReport.Id = e.EntityView.CurrentItem.TreatmentReportId;
            treatmentReport.TreatmentType = new Lanlavik.Progiciel.Data.Treatment.TreatmentType();
            treatmentReport.TreatmentType.Id = (short)POTreatmentType.Export.GetNumericValue();
            parameters.TreatmentReports = new List<Lanlavik.Progiciel.Data.Treatment.TreatmentReport>() { treatmentReport };
            // The response is disposed after use. Its stream is deserialized with
            // DataContractSerializer only when the call succeeded.
            using (var response = ServiceProviderHelper<Lanlavik.Progiciel.Treatment.ITreatmentReportService>.Instance.Load(parameters))
            {
                if (response.Br.IsSuccess)
                {
                    report = (TreatmentReportResponse)new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(response.Stream);
                }
            }

            // The detail dialog opens only when at least one report came back, and it shows the
            // first one.
            if (report != null && !report.TreatmentReports.IsNullOrEmpty())
            {
                // Show detailed report windows
                Lanlavik.Progiciel.Windows.Controls.Treatment.TreatmentDetailForm.ShowDialog(new Lanlavik.Progiciel.Data.Treatment.TreatmentDetailParameters { TreatmentReport = report.TreatmentReports[0] });
            }
        }

        #endregion
    }
}
