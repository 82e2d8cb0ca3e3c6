using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Common.Tasks
{
    /// <summary>
    /// Service des tâches Porc en file d'attente (traitements asynchrones et leurs paramètres).
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPOTaskService : IServiceBase
    {
        /// <summary>
        /// Ajoute une tâche en file d'attente avec ses paramètres.
        /// </summary>
        /// <param name="task">Tâche à ajouter en file d'attente</param>
        /// <param name="parameters">Paramètres de la tâche (sérialisés)</param>
        /// <returns>L'identifiant de la tâche en file d'attente</returns>
        [OperationContract]
        BusinessResult<Guid> AddTaskInQueue(AddTaskInQueueParameters task, string parameters);

        /// <summary>
        /// Met à jour le statut d'une tâche en file d'attente.
        /// </summary>
        [OperationContract]
        BusinessResult UpdateQueueTaskStatus(Guid queueTaskId, QueueTaskStatus taskStatus);

        /// <summary>
        /// Annule la tâche et supprime ses paramètres.
        /// </summary>
        [OperationContract]
        BusinessResult CancelTask(Guid taskId, Guid taskQueueId);

        /// <summary>
        /// Indique si une tâche est déjà planifiée.
        /// </summary>
        [OperationContract]
        BusinessResult<bool> ExistSheduledTask(Guid taskId, Guid scheduledTaskId);
    }
}
