using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Task
{
    /// <summary>
    /// Service de la file des tâches : ajout, exécution, statut, propriétaires et tâches planifiées.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ITaskManagerService
    {
        /// <summary>
        /// Ajout d'un TaskInfo dans la File d'attente des tâches.
        /// </summary>
        [OperationContract]
        BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters addTaskInQueueParameters, TaskPriority priority, bool launchImmediately);

        /// <summary>
        /// Récupération des tâches qui sont dans l'état 'A lancer' sur n'importe quelle base de données.
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<QueueTask>> GetQueueTasksToExecute(GetQueueTasksToExecuteParameters parameter);

        /// <summary>
        /// GetTaskOwners
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<TaskOwner>> GetTaskOwners();

        /// <summary>
        /// ResetTaskOwners
        /// </summary>
        [OperationContract]
        BusinessResult ResetTaskOwners(int? domainId);

        /// <summary>
        /// Modification d'un statut d'une tâche dans la queue.
        /// </summary>
        [OperationContract]
        BusinessResult UpdateQueueTaskStatus(Guid queueTaskId, QueueTaskStatus status);

        /// <summary>
        /// Modification d'un statut de tâches dans la queue.
        /// </summary>
        [OperationContract(Name = "UpdateQueueTasksStatus")]
        BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status);

        /// <summary>
        /// Modification d'un statut de tâches dans la queue.
        /// </summary>
        [OperationContract(Name = "UpdateQueueTasksStatus2")]
        BusinessResult UpdateQueueTasksStatus(IEnumerable<Guid> queueTasksIds, QueueTaskStatus status, string updateCause);

        /// <summary>
        /// Récupération du QueueTaskStatus associé à l'ID donné.
        /// </summary>
        [OperationContract]
        BusinessResult<QueueTaskStatus> GetQueueTaskStatus(Guid queueTaskId);

        /// <summary>
        /// Ajoute une nouvelle TaskDescription.
        /// </summary>
        [OperationContract]
        BusinessResult AddTask(TaskDescription task);

        /// <summary>
        /// Chargement des tâches planifiées d'un domaine, filtrées sur l'utilisateur et le client si ceux-ci sont renseignés.
        /// </summary>
        [OperationContract]
        BusinessResult<List<ScheduledTaskSetting>> LoadScheduledTaskSettings(int domainId, Guid userId, string clientId);

        /// <summary>
        /// Récupération de la tâche planifiée associée à une tâche de la file d'attente.
        /// </summary>
        [OperationContract]
        BusinessResult<ScheduledTaskSetting> GetAssociatedScheduledTask(int domainId, Guid queueId);

        /// <summary>
        /// AddScheduledTaskSetting
        /// </summary>
        [OperationContract]
        BusinessResult AddScheduledTaskSetting(ScheduledTaskSetting scheduledTask, TaskPriority priority);

        /// <summary>
        /// UpdateScheduledTaskSetting
        /// </summary>
        [OperationContract]
        BusinessResult UpdateScheduledTaskSetting(ScheduledTaskSetting scheduledTask, TaskPriority priority);

        /// <summary>
        /// Suppression d'une tache précédemment créée pour la planification à l'établissement donné.
        /// </summary>
        [OperationContract]
        BusinessResult DeleteScheduledTaskSetting(Guid scheduledTaskId);

        /// <summary>
        /// UpdateTasksTreatmentReport
        /// </summary>
        [OperationContract]
        BusinessResult UpdateTasksTreatmentReport(IEnumerable<Guid> queueTaskIds, string reportComment, TreatmentState treatmentState, Connect connect);

        /// <summary>
        /// Domaine de la tâche de la file d'attente que désigne un jeton de tâche (QueueId=...), si sa base est compatible.
        /// </summary>
        [OperationContract]
        BusinessResult<DomainLocation> ValideTokenAndGetDomain(Token token, out Guid taskId);
    }
}
