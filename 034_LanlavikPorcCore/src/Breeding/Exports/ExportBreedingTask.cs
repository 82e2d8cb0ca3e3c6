using System;
using Lanlavik.Data.Task;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Informations de la tâche d'export pour un batch
    /// </summary>
    public class ExportBreedingTask
    {
        /// <summary>
        /// Identifiant de la demande placée dans la file d'exécution des tâches
        /// </summary>
        public Guid TaskQueueId { get; set; }
        /// <summary>
        /// Status de la tâche
        /// </summary>
        public QueueTaskStatus TaskStatus { get; set; }
        /// <summary>
        /// Paramètre de l'export
        /// </summary>
        public ExportBreedingTaskParameter Parameter { get; set; }
        /// <summary>
        /// Tâche qui sera exécutée
        /// </summary>
        public AddTaskInQueueParameters Task { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingTask()
        {
            // Sets the status explicitly to the enum default; this is the same value the field
            // would hold anyway.
            this.TaskStatus = default(QueueTaskStatus);
        }
    }
}
