using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.TaskScheduling
{
    /// <summary>
    /// Fournisseur de planification de tâches d'une application : les tâches qu'elle sait planifier,
    /// leur planification et le compte rendu d'une tâche planifiée.
    /// </summary>
    public interface ITaskSchedulingApplicationProvider
    {
        /// <summary>
        /// Tâches planifiables par cette version de l'application.
        /// </summary>
        BusinessResult<IEnumerable<SchedulableTask>> GetSchedulableTasks();

        /// <summary>
        /// Planifie la tâche demandée ; rend les tâches planifiées.
        /// </summary>
        BusinessResult<IEnumerable<ScheduledTask>> CreateScheduling(Scheduling planificationRequest);

        /// <summary>
        /// Compte rendu de la tâche de la file associée à une tâche planifiée.
        /// </summary>
        BusinessResult<TaskReport> GetScheduledTaskReport(int domainId, Guid queueTaskIdAssociatedToAScheduledTask);
    }
}
