/*
 * Runs a five-step import wizard (file, settings, data, progression, report) on top of an item
 * module. It enables the wizard's cancel, previous, next and finish commands according to the
 * current step. When the progression step is entered, it runs the import task on a
 * BackgroundWorker. Next goes through CanGoToNextStep and GoToNextStep, and GoToStep starts the
 * worker when it reaches the progression step. On completion the worker is unhooked and dropped,
 * subclasses see a successful run through OnEndTask, the wizard moves on to the report, and any
 * result or exception is passed to CheckBusinessResult. Subclasses supply the task through
 * ExecuteTask and GetDataForTask and can veto cancel, next or advancing through the virtual hooks.
 */
using System;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
namespace Lanlavik.Porc.Core.Common.Modules
{
    public class POImportModule<TEntity, TEntityView> : POItemModule<TEntity, TEntityView>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        /// <summary>
        /// Every wizard handler is attached before GoToStep(FileStep), so the first step is live
        /// with its commands wired. Entering the file step never starts the worker.
        /// </summary>
        public POImportModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            this.WizardManager                     =  new WizardManager();
            this.WizardManager.CanCancelExecute    += this.WizardManager_CanCancelExecute;
            this.WizardManager.CanPreviousExecute  += this.WizardManager_CanPreviousExecute;
            this.WizardManager.CanNextExecute      += this.WizardManager_CanNextExecute;
            this.WizardManager.CanFinishExecute    += this.WizardManager_CanFinishExecute;
            this.WizardManager.CancelExecuted      += this.WizardManager_CancelExecuted;
            this.WizardManager.NextExecuted        += this.WizardManager_NextExecuted;
            this.WizardManager.FinishExecuted      += this.WizardManager_FinishExecuted;
            GoToStep(ImportStep.FileStep);
        }

        public WizardManager WizardManager { get; private set; }

        #region WizardManager
        private void WizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Cancel is allowed on the progression step, where it stops the running task. On the
            // file, setting and data steps OnCanCancelExecuted can still refuse it.
            e.CanExecute = this.WizardManager.CurrentStep.Id != ImportStep.ReportStep && OnCanCancelExecuted(this.WizardManager.CurrentStep.Id);
        }

        private void WizardManager_CanPreviousExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Once the task has started or the report is shown, there is no going back to earlier
            // steps.
            e.CanExecute = this.WizardManager.CurrentStep.Id != ImportStep.ReportStep && this.WizardManager.CurrentStep.Id != ImportStep.ProgressionStep;
        }

        private void WizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
        {
            e.CanExecute = this.WizardManager.CurrentStep.Id != ImportStep.ReportStep && this.WizardManager.CurrentStep.Id != ImportStep.ProgressionStep && OnCanNextExecuted(this.WizardManager.CurrentStep.Id);
        }

        private void WizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
        {
            // Finish is offered only on the report step. Its handler does nothing, so closing the
            // wizard is left to the wizard itself.
            e.CanExecute = this.WizardManager.CurrentStep.Id == ImportStep.ReportStep;
        }

        protected virtual bool OnCanCancelExecuted(WizardStepId stepId)
        {
            return true;
        }

        protected virtual bool OnCanNextExecuted(WizardStepId stepId)
        {
            return true;
        }

        private void WizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
        {
            // During progression, Cancel only asks the worker to stop and reports Success false.
            // The edit is not cancelled here, and the completion handler still moves the wizard on
            // to the report. With no worker, nothing happens.
            if (this.WizardManager.CurrentStep.Id == ImportStep.ProgressionStep)
            {
                if (this._worker != null)
                {
                    this._worker.CancelAsync();
                    e.Success = false;
                }
            }
            else
            {
                // OnCancel runs before the base edit is cancelled.
                OnCancel(e);
                base.CancelEdit();
            }
        }

        protected virtual void OnCancel(WizardFinishEventArgs e)
        {
        }

        private void WizardManager_NextExecuted(object sender, EventArgs e)
        {
            // CanGoToNextStep lets a subclass keep the wizard on the current step, for example
            // while a file or setting is invalid.
            if (CanGoToNextStep(this.WizardManager.CurrentStep))
            {
                GoToNextStep(this.WizardManager.CurrentStep);
            }
        }

        private void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
        }

        protected virtual bool CanGoToNextStep(WizardStep currentStep)
        {
            return true;
        }

        /// <summary>
        /// Steps advance in a fixed chain: null goes to File, File to Setting, Setting to Data,
        /// Data to Progression, and Progression to Report. From Report the call does nothing. For
        /// example, Next on the data step moves to Progression, and through GoToStep that starts
        /// the task.
        /// </summary>
        protected virtual void GoToNextStep(WizardStep currentStep)
        {
            if (currentStep == null)
            {
                GoToStep(ImportStep.FileStep);
            }
            else if (currentStep.Id == ImportStep.FileStep)
            {
                GoToStep(ImportStep.SettingStep);
            }
            else if (currentStep.Id == ImportStep.SettingStep)
            {
                GoToStep(ImportStep.DataStep);
            }
            else if (currentStep.Id == ImportStep.DataStep)
            {
                GoToStep(ImportStep.ProgressionStep);
            }
            else if (currentStep.Id == ImportStep.ProgressionStep)
            {
                GoToStep(ImportStep.ReportStep);
            }
        }

        protected void GoToStep(WizardStepId wizardStepId)
        {
            // The step is switched before the task starts, so CurrentStep is already Progression
            // while the worker runs. The completion handler depends on this to advance to the
            // report.
            this.WizardManager.GotoStep(wizardStepId);
            if (wizardStepId == ImportStep.ProgressionStep)
            {
                DoAsyncTask();
            }
        }

        private void DoAsyncTask()
        {
            // A worker exists only for one run, because completion sets the field back to null.
            // Each run therefore builds a fresh worker with handlers attached once.
            if (this._worker == null)
            {
                this._worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                this._worker.DoWork += ExecuteTask;
                this._worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
                this._worker.ProgressChanged += _worker_ProgressChanged;
            }
            // GetDataForTask is called on the calling thread, and its value reaches the work
            // handler as DoWorkEventArgs.Argument.
            this._worker.RunWorkerAsync(GetDataForTask());
        }

        void _worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);
        }

        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
        }

        protected virtual void OnEndTask(RunWorkerCompletedEventArgs e)
        {
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The result is read first; it is null when the task failed, was cancelled or returned no BusinessResult.
            BusinessResult b = (e.Error == null && !e.Cancelled) ? e.Result as BusinessResult : null;

            // The handlers are detached and the field cleared before the subclass and report code
            // run, so a later entry into the progression step starts a clean worker.
            this._worker.DoWork -= ExecuteTask;
            this._worker.RunWorkerCompleted -= Worker_RunWorkerCompleted;
            this._worker.ProgressChanged -= _worker_ProgressChanged;
            this._worker = null;

            // The subclasses read the task's result, so they run only when the task completed.
            if (e.Error == null && !e.Cancelled)
            {
                OnEndTask(e);
            }

            // Advances from the progress step to the report whether the task succeeded, failed or
            // was cancelled; the result is checked afterwards, a failure as an error.
            GoToNextStep(this.WizardManager.CurrentStep);

            // An exception from the task is turned into a new result holding one UnexpectedError
            // with the exception message. A cancelled run leaves b null, so nothing is checked.
            if (e.Error != null)
            {
                b = new BusinessResult();
                b.AddError(BusinessErrorKindsCore.UnexpectedError, e.Error.Message);
            }

            if (b != null)
            {
                base.CheckBusinessResult(b);
            }
        }

        private BackgroundWorker _worker;
        /// <summary>
        /// The value returned here becomes the worker's argument. The default null means the task
        /// gets no input.
        /// </summary>
        protected virtual object GetDataForTask()
        {
            return null;
        }

        /// <summary>
        /// The default null adds no work handler, so the worker completes at once with a null
        /// result and the wizard goes straight to the report.
        /// </summary>
        protected virtual DoWorkEventHandler ExecuteTask
        {
            get
            {
                return null;
            }
        }
        #endregion WizardManager
    }

    /// <summary>
    /// These are the shared step ids that the module compares the wizard's current step against.
    /// </summary>
    public static class ImportStep
    {
        public static readonly WizardStepId FileStep = new WizardStepId("File");
        public static readonly WizardStepId SettingStep = new WizardStepId("Setting");
        public static readonly WizardStepId DataStep = new WizardStepId("Data");
        public static readonly WizardStepId ProgressionStep = new WizardStepId("Progression");
        public static readonly WizardStepId ReportStep = new WizardStepId("Report");
    }
}
