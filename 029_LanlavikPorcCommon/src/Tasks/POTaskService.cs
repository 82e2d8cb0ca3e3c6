using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common.Sql;
using Lanlavik.Progiciel.Task;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Common.Tasks
{
    /// <summary>
    /// Implémentation du service IPOTaskService
    /// </summary>
    /// <since>1.7.0</since>
    public class POTaskService : ServiceBase, IPOTaskService
    {
        #region Methods

        /// <summary>
        /// Ajoute une tâche en file d'attente pour la traiter en asynchrone
        /// </summary>
        /// <param name="task">Tâche à ajouter en file d'attente</param>
        /// <param name="parameters">Paramètres de la tâche</param>
        /// <returns>Le résultat de la tâche</returns>
        /// <exception cref="ArgumentNullException">Si la tâche est à null </exception>
        /// <since> 1.7.0 </since>
        public BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters task, string parameters)
        {
            // A null task is rejected before any session opens, so nothing is queued and no
            // parameter row is written.
            if (task == null)
            {
                throw new ArgumentNullException("task");
            }

            var resTask = new BusinessResult<Guid>();
            
            // The session is bound to resTask. The queue entry and its parameter row commit
            // together only when Complete is reached, so a failed parameter save leaves no queued
            // task behind.
            using (var session = new PODataAccessSession(resTask))
            {
                // This replaces the result instance the session was created with. Later merges go
                // into the object returned here.
                resTask = TaskManagerHelper.AddTaskInQueue(task);
                if (resTask.IsSuccess)
                {
                    // The parameter row is keyed by the domain, the task definition and the queue
                    // id just returned. CancelTask deletes it later with the same three keys.
                    resTask.Merge(POTaskDal.SaveTaskParameter(
                        ServiceContext.Current.DomainId,
                        task.TaskId,
                        resTask.Value,
                        parameters));
                }

                // If Complete is not called, the whole session is left uncommitted, including the
                // queue insert.
                if (resTask.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resTask;
        }

        /// <summary>
        /// Met à jour le statut d'une tâche en file d'attente
        /// </summary>
        /// <param name="queueTaskId">Identifiant de la tâche</param>
        /// <param name="taskStatus">Nouveau statut</param>
        /// <returns>Le résultat de la tâche</returns>
        /// <since> 1.7.0 </since>
        public BusinessResult UpdateQueueTaskStatus(Guid queueTaskId, QueueTaskStatus taskStatus)
        {           
            return TaskManagerHelper.UpdateQueueTaskStatus(queueTaskId, taskStatus);
        }

        /// <summary>
        /// Annule la tâche
        /// </summary>
        /// <param name="taskId">Identifiant de la tâche</param>
        /// <param name="taskQueueId">Identifiant de la file d'attente</param>
        /// <returns>Résultat</returns>
        /// <since>1.7.0</since>
        public BusinessResult CancelTask(Guid taskId, Guid taskQueueId)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Reading the status inside the session keeps the status check and the change to
                // Cancelled in one unit of work.
                var status = TaskManagerHelper.GetQueueTaskStatus(taskQueueId);
                result.Merge(status);
                
                if (result.IsSuccess)
                {
                    // Only a task in ASkip or Cancelling state is moved to Cancelled. In any other
                    // state nothing changes and the call still reports success.
                    if (status.Value == QueueTaskStatus.ASkip || status.Value == QueueTaskStatus.Cancelling)
                    {
                        Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Annulation de la tâche - {0}", taskQueueId), TraceLevel.Info);
                        result.Merge(TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, QueueTaskStatus.Cancelled));

                        // Suppresssion du paramètre
                        if (result.IsSuccess)
                        {
                            // The parameter row is deleted only after the status update succeeds.
                            // A failed delete leaves the session uncommitted, which also leaves
                            // the status unchanged.
                            result.Merge(POTaskDal.DeleteTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Indique si une tâche est déja planifée
        /// </summary>
        /// <param name="taskId">Identifiant de la tâche</param>
        /// <param name="scheduledTaskId">Identifiant de la tâche planifée</param>
        /// <returns>Résultat</returns>
        /// <since>1.7.0</since>
        public BusinessResult<bool> ExistSheduledTask(Guid taskId, Guid scheduledTaskId)
        {
            // The lookup is scoped to the current domain, so a task scheduled in another domain is
            // not found.
            return POTaskDal.ExistSheduledTask(
                ServiceContext.Current.DomainId,
                taskId,
                scheduledTaskId);
        } 
        #endregion
    }
}
