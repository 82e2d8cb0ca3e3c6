/*
 * Lists the current user's BITS download jobs as UpdateJob entities and lets the user refresh,
 * cancel, suspend or resume them. One static BitsManager is shared by every instance; loading and
 * refreshing enumerate its jobs, merge them into the module's entity list and refresh the views.
 * Job-change notifications from the manager patch matching entities in place or remove them.
 * Cancel, suspend and resume from the commands do not act on the job directly: each schedules a
 * one-shot Windows task that runs bitsadmin.exe about a minute later under the system account,
 * then shows a confirmation dialog. Deleting items from the list instead cancels the BITS job
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Net.Bits;
using Lanlavik.Platform;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.Zenrolin.Common
{
  public class UpdateDownloadModule : UIListModule<UpdateJob, Lanlavik.Zenrolin.Common.UpdateDownload.UpdateJobView>
  {
    /// <summary>
    /// Each value's name, upper-cased, becomes the bitsadmin switch in RunTask, giving /CANCEL,
    /// /RESUME or /SUSPEND.
    /// </summary>
    private enum TaskAction
    {
      Cancel,
      Resume,
      Suspend
    }
    /// <summary>
    /// Created once in the static constructor and shared by all module instances and all static
    /// command handlers.
    /// </summary>
    private static BitsManager _bitsManager;

    static UpdateDownloadModule()
    {
      // Notification support is switched off on BitsJob before the manager is built, and the
      // list's add and delete handlers are attached once for the type rather than per instance.
      BitsJob.NotificationSupportEnabled = false;
      _bitsManager = new BitsManager();
      CurrentItemsProperty.DeleteItems += CurrentItemsProperty_DeleteItems;
      CurrentItemsProperty.AddItem += CurrentItemsProperty_AddItem;
    }

    private static void CurrentItemsProperty_AddItem(object sender, Windows.Data.PropertyDescription.AddItemEventArgs<Lanlavik.Zenrolin.Common.UpdateDownload.UpdateJobView> e)
    {
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private static void CurrentItemsProperty_DeleteItems(object sender, Windows.Data.PropertyDescription.DeleteItemsEventArgs<Lanlavik.Zenrolin.Common.UpdateDownload.UpdateJobView> e)
    {
      BusinessResult result = new BusinessResult();
      BitsJob job = null;
      foreach (var view in e.DeleteItems)
      {
        // Si le job existe
        if (_bitsManager.Jobs.ContainsKey(view.Id))
        {
          job = _bitsManager.Jobs[view.Id];

          try
          {
            // On annule le job si ce n'est pas déjà fait
            if (job.State != JobState.Cancelled && job.State != JobState.Transferred)
            {
              job.Cancel();
            }
          }
          catch (System.Exception ex)
          {
            // On ajoute l'erreur associée à l'entité dans le BusinessResult
            result.EntitiesRef[view.Entity].Violations.Add(BusinessErrorKindsIM.CancelJobsError, BusinessViolationLevel.Error, ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.ErrorCancellingJob", ex.Message));
          }

        }
      }
    }

    /// <summary>
    /// Builds a fresh entity from a BITS job's identity, times, description and state. Only the
    /// first file of the job supplies file names and byte counts; a job with no files keeps the
    /// entity's default file fields. Priority is not set here.
    /// </summary>
    private static UpdateJob CreateJobEntity(BitsJob job)
    {
      var entity = new UpdateJob();
      entity.Id = job.JobId;
      entity.Name = job.DisplayName;
      entity.CreationDate = job.JobTimes.CreationTime;
      entity.ModificationDate = job.JobTimes.ModificationTime;
      entity.CompletedDate = job.JobTimes.TransferCompletionTime;
      entity.Description = job.Description;
      entity.State = job.State;

      var files = job.EnumFiles();
      if (files.Count > 0)
      {
        var file = files[0];

        entity.LocalFileName = file.LocalName;
        entity.RemoteFileName = file.RemoteName;
        entity.TotalLength = file.Progress.BytesTotal;
        entity.TransferredLength += file.Progress.BytesTransferred;
      }
      return entity;
    }

    /// <summary>
    /// Schedules bitsadmin to run one action on a job, found by its display name. The task name is
    /// the invariant-culture hash of the name as eight hex digits; a hash of -1 gives
    /// "IM.Application.BITS.Admin.FFFFFFFF". A null name is treated as empty.
    /// </summary>
    private static void RunTask(TaskAction action, string jobName)
    {
      string taskName = string.Format(CultureInfo.InvariantCulture, "IM.Application.BITS.Admin.{0:X8}", (jobName ?? string.Empty).GetHashCode());
      bool isTaskCreated = false;

      Wait.EnableWaitStatus();
      try
      {
        // suppression de la tache si existante
        if (WindowTaskManager.ExistWindowsTask(taskName))
        {
          WindowTaskManager.RemoveWindowsTask(taskName);
        }
        var bitsFile = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "bitsadmin.exe"));
        if (!bitsFile.Exists)
        {
          // The wait status is cleared before the warning so the dialog is not shown under it;
          // isTaskCreated stays false, so the method also reaches the creation-failure warning
          // below.
          Wait.DisableWaitStatus();
          DialogBox.Warning(ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.BitsAdminNotFoundError"));
        }
        else
        {
          // Double quotes are stripped so the name cannot close the quoting. For Suspend and a job
          // named My Job the command is the full bitsadmin path followed by /SUSPEND ""My Job"",
          // run once one minute from now under the system account.
          string safeJobName = (jobName ?? string.Empty).Replace("\"", string.Empty);
          isTaskCreated = WindowTaskManager.AddWindowsTask(taskName, string.Format(CultureInfo.InvariantCulture, "{0} /{1} \"\"{2}\"\"", bitsFile.FullName, action.ToString().ToUpperInvariant(), safeJobName), WindowTaskRate.Once, DateTime.Now.AddMinutes(1), WindowTaskManager.SystemAccountName, true);
        }
      }
      finally
      {
        // Runs on every path, including when task creation throws, so the wait status never stays
        // on.
        Wait.DisableWaitStatus();
      }

      if (!isTaskCreated)
      {
        DialogBox.Warning(ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.UnableToCreateTask"));
        return;
      }
      // affichage de l'écran de confirmation de l'éxécution de la tache en arrière plan
      DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.ModificationTaskCreated"), MessageBoxButton.OK);
    }

    #region UI Interactive

    #region Constructor

    /// <summary>
    /// Subscribes load and refresh to UpdateJobsList, starts the default load, then attaches this
    /// instance's handlers to the shared manager's job events.
    /// </summary>
    public UpdateDownloadModule() : base(UIModuleBaseOptions.NotNotifyEditing)
    {
      base.Manager.LoadExecuted += new System.EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
      base.Manager.RefreshExecuted += new System.EventHandler<ExecutedEventArgs>(Manager_RefreshExecuted);
      base.Manager.LoadExecutedDefault(this);

      _bitsManager.OnJobRemoved += new System.EventHandler<NotificationEventArgs>(_bitsManager_OnJobRemoved);
      _bitsManager.OnJobTransferred += new System.EventHandler<NotificationEventArgs>(_bitsManager_OnJobTransferred);
      _bitsManager.OnJobError += new System.EventHandler<ErrorNotificationEventArgs>(_bitsManager_OnJobError);
      _bitsManager.OnJobModified += new System.EventHandler<NotificationEventArgs>(_bitsManager_OnJobModified);
    }

    /// <summary>
    /// Copies identity, times, state and the first file's names from the notified job onto the
    /// matching row, then refreshes that row. Rows are matched by Id; a job with no matching row is
    /// ignored. Description and byte counts are not updated here.
    /// </summary>
    void _bitsManager_OnJobModified(object sender, NotificationEventArgs e)
    {
      var list = this.CurrentItems;
      var item = list.FirstOrDefault(v => v.Id.IsEqual(e.Job.JobId));

      if (item != null)
      {
        item.Entity.Id = e.Job.JobId;
        item.Entity.Name = e.Job.DisplayName;
        item.Entity.CreationDate = e.Job.JobTimes.CreationTime;
        item.Entity.ModificationDate = e.Job.JobTimes.ModificationTime;
        item.Entity.CompletedDate = e.Job.JobTimes.TransferCompletionTime;
        item.Entity.State = e.Job.State;
        var files = e.Job.EnumFiles();
        if (files.Count > 0)
        {
          item.Entity.LocalFileName = files[0].LocalName;
          item.Entity.RemoteFileName = files[0].RemoteName;
        }
        item.Refresh();
      }
    }

    void _bitsManager_OnJobError(object sender, ErrorNotificationEventArgs e)
    {
      // Only the state changes to Error; other fields keep their last loaded values.
      var list = this.CurrentItems;
      var item = list.FirstOrDefault(v => v.Id.IsEqual(e.Job.JobId));

      if (item != null)
      {
        item.Entity.State = JobState.Error;
        item.Refresh();
      }

    }

    void _bitsManager_OnJobTransferred(object sender, NotificationEventArgs e)
    {
      var list = this.CurrentItems;
      var item = list.FirstOrDefault(v => v.Id.IsEqual(e.Job.JobId));

      if (item != null)
      {
        item.Entity.State = JobState.Transferred;
        item.Refresh();
      }

    }

    void _bitsManager_OnJobRemoved(object sender, NotificationEventArgs e)
    {
      var list = this.CurrentItems;
      var item = list.FirstOrDefault(v => v.Id.IsEqual(e.Job.JobId));
      if (item != null)
      {
        // Removing the entity from CurrentEntities rather than the view takes the row out of the
        // list.
        CurrentEntities.Remove(item.Entity);
      }
    }


    #endregion

    #region Manager Events

    void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
    {
      UpdateJobsList();
    }

    void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
    {
      UpdateJobsList();
    }

    #endregion

    /// <summary>
    /// Merges the enumerated jobs into CurrentEntities. New jobs are added; existing entities are
    /// updated in place, keeping the same objects, for state, dates, file names, lengths and
    /// priority, while name, creation date and description are left as first loaded.
    /// </summary>
    private void UpdateJobsList()
    {
      IList<UpdateJob> currentJobs = new List<UpdateJob>();

      try
      {
        currentJobs = GetCurrentJobs();

        UpdateJob entity = null;

        // Soit on met à jour l'entité en cours, soit on l'ajoute à la liste
        foreach (var currentJob in currentJobs)
        {
          entity = this.CurrentEntities.FirstOrDefault(j => j.Id.IsEqual(currentJob.Id));
          if (entity == null)
          {
            this.CurrentEntities.Add(currentJob);
          }
          else
          {
            entity.ModificationDate = currentJob.ModificationDate;
            entity.State = currentJob.State;
            entity.LocalFileName = currentJob.LocalFileName;
            entity.RemoteFileName = currentJob.RemoteFileName;
            entity.TotalLength = currentJob.TotalLength;
            entity.TransferredLength = currentJob.TransferredLength;
            entity.Priority = currentJob.Priority;
          }
        }

        // Supprimer les jobs qui ne sont plus actifs
        foreach (var currentJob in this.CurrentEntities)
        {
          entity = currentJobs.FirstOrDefault(j => j.Id.IsEqual(currentJob.Id));
          if (entity == null)
          {
            currentJob.TransferredLength = currentJob.TotalLength;
            currentJob.State = JobState.Transferred;
          }
        }
        this.CurrentItems.Refresh();

      }
      catch (UnauthorizedAccessException ex)
      {
        // Si on a une exception de droits (user non administrateur), on informe l'utilisateur
        throw new NotSupportedException(ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.DownloadTraceRequiresElevationError"), ex);
      }
    }

    /// <summary>
    /// Enumerates only jobs owned by the current user and converts each dictionary value with
    /// CreateJobEntity.
    /// </summary>
    private static List<UpdateJob> GetCurrentJobs()
    {

      // On récupère les jobs en cours
      var bits = _bitsManager.EnumJobs(JobOwner.CurrentUser);

      List<UpdateJob> jobs = new List<UpdateJob>();
      foreach (var pair in bits)
      {
        jobs.Add(CreateJobEntity(pair.Value));
      }
      return jobs;
    }

    #region JobsRefreshCommand

    public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule> JobsRefreshCommandProperty = new Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule>("JobsRefreshCommand", JobsRefreshCommandExecute);

    private static void JobsRefreshCommandExecute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<UpdateDownloadModule> e)
    {
      // Reruns the default load, which goes through the same LoadExecuted path and UpdateJobsList
      // as the constructor.
      e.EntityView.Manager.LoadExecutedDefault(sender);
    }

    public ViewCommand JobsRefreshCommand
    {
      get { return this.GetValue(JobsRefreshCommandProperty); }
    }

    #endregion

    #region CancelJobsCommand

    public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule> CancelJobsCommandProperty = new Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule>("CancelJobsCommand", CancelJobsExecute, JobsCanExecute);

    /// <summary>
    /// Listing IsSelected of every item makes the command's availability be re-evaluated when the
    /// selection changes.
    /// </summary>
    [DependOnAttribute("CurrentItems[AnyItems].IsSelected")]
    public ViewCommand CancelJobsCommand
    {
      get { return this.GetValue(CancelJobsCommandProperty); }
    }

    /// <summary>
    /// Shared by the cancel, suspend and resume commands: they are enabled when at least one row is
    /// selected.
    /// </summary>
    private static void JobsCanExecute(object sender, Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<UpdateDownloadModule> e)
    {
      e.CanExecute = e.EntityView.CurrentItems.SelectedItems.Count > 0;
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private static void CancelJobsExecute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<UpdateDownloadModule> e)
    {
      BusinessResult result = new BusinessResult();
      BitsJob job = null;
      foreach (var view in e.EntityView.CurrentItems.SelectedItems)
      {
        // Si le job existe
        if (_bitsManager.Jobs.ContainsKey(view.Id))
        {
          job = _bitsManager.Jobs[view.Id];

          try
          {
            // On annule le job si ce n'est pas déjà fait
            if (job.State != JobState.Cancelled && job.State != JobState.Transferred)
            {
              // RunTask is called once per selected job. Each job name gets its own task, so every
              // selected job is acted on.
              RunTask(TaskAction.Cancel, job.DisplayName);

              // Mise a jour de l'état sur l'entité en vue du rafraichissement 
              var entity = e.EntityView.Entity.CurrentItems.FirstOrDefault(i => i.Id.IsEqual(job.JobId));
              if (entity != null)
              {
                if (job.Files.Count > 0)
                {
                  entity.TransferredLength = job.Files[0].Progress.BytesTransferred;
                }
                entity.State = JobState.Cancelled;
              }
            }
          }
          catch (System.Exception ex)
          {
            // On ajoute l'erreur associée à l'entité dans le BusinessResult
            result.EntitiesRef[view.Entity].Violations.Add(BusinessErrorKindsIM.CancelJobsError, BusinessViolationLevel.Error, ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.ErrorCancellingJob", ex.Message));
          }

        }
      }
      e.EntityView.ThrowBusinessResult(result);

    }
    #endregion

    #region SuspendJobsCommand

    public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule> SuspendJobsCommandProperty = new Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule>("SuspendJobsCommand", SuspendJobsCommandExecute, JobsCanExecute);

    [DependOnAttribute("CurrentItems[AnyItems].IsSelected")]
    public ViewCommand SuspendJobsCommand
    {
      get { return this.GetValue(SuspendJobsCommandProperty); }
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private static void SuspendJobsCommandExecute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<UpdateDownloadModule> e)
    {
      BusinessResult result = new BusinessResult();
      BitsJob job = null;
      foreach (var view in e.EntityView.CurrentItems.SelectedItems)
      {
        // Si le job existe
        if (_bitsManager.Jobs.ContainsKey(view.Id))
        {
          job = _bitsManager.Jobs[view.Id];

          try
          {
            RunTask(TaskAction.Suspend, job.DisplayName);
          }
          catch (System.Exception ex)
          {
            // On ajoute l'erreur associée à l'entité dans le BusinessResult
            result.EntitiesRef[view.Entity].Violations.Add(BusinessErrorKindsIM.CancelJobsError, BusinessViolationLevel.Error, ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.ErrorCancellingJob", ex.Message));
          }
        }
      }
      e.EntityView.ThrowBusinessResult(result);
      // The view is refreshed only when no row produced an error.
      if (result.IsSuccess)
      {
        e.EntityView.Refresh();
      }
    }

    #endregion

    #region ResumeJobsCommand

    public static readonly Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule> ResumeJobsCommandProperty = new Windows.Data.Internal.ViewBase<ListOfEntities<UpdateJob>>.ViewCommandProperty<UpdateDownloadModule>("ResumeJobsCommand", ResumeJobsCommandExecute, JobsCanExecute);

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    private static void ResumeJobsCommandExecute(object sender, Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<UpdateDownloadModule> e)
    {
      BusinessResult result = new BusinessResult();

      BitsJob job = null;
      foreach (var view in e.EntityView.CurrentItems.SelectedItems)
      {
        // Si le job existe
        if (_bitsManager.Jobs.ContainsKey(view.Id))
        {
          job = _bitsManager.Jobs[view.Id];

          try
          {
            RunTask(TaskAction.Resume, job.DisplayName);
          }
          catch (System.Exception ex)
          {
            // On ajoute l'erreur associée à l'entité dans le BusinessResult
            result.EntitiesRef[view.Entity].Violations.Add(BusinessErrorKindsIM.CancelJobsError, BusinessViolationLevel.Error, ApplicationResources.Instance.GetString("Application.UpdateDownloadForm.ErrorCancellingJob", ex.Message));
          }


        }
      }
      e.EntityView.ThrowBusinessResult(result);
      if (result.IsSuccess)
      {
        e.EntityView.Refresh();
      }
    }

    /// <summary>
    /// Re-evaluated on selection changes like the other job commands, so it is enabled only while
    /// at least one row is selected.
    /// </summary>
    [DependOnAttribute("CurrentItems[AnyItems].IsSelected")]
    public ViewCommand ResumeJobsCommand
    {
      get { return this.GetValue(ResumeJobsCommandProperty); }
    }

    #endregion




    #endregion
  }
}
