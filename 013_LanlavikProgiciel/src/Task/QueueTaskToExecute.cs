namespace Lanlavik.Progiciel.Task
{
    using Lanlavik.Data.Task;

    /// <summary>
    /// Tâche en file d'attente avec la base de données où elle est enregistrée.
    /// </summary>
    public class QueueTaskToExecute
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="QueueTaskToExecute"/>.
        /// </summary>
        public QueueTaskToExecute(QueueTask queueTask, TaskDataBaseInfo taskDataBaseInfo)
        {
            this.QueueTask = queueTask;
            this.TaskDataBaseInfo = taskDataBaseInfo;
        }

        /// <summary>
        /// Tâche en file d'attente.
        /// </summary>
        public QueueTask QueueTask { get; private set; }

        /// <summary>
        /// Base de données de la tâche.
        /// </summary>
        public TaskDataBaseInfo TaskDataBaseInfo { get; private set; }
    }
}
