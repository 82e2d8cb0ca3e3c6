using Lanlavik.Progiciel.Data.Task;

namespace Lanlavik.Progiciel.Windows.Task
{
    /// <summary>
    /// Runs a queued task on the client side rather than through a remote service.
    /// </summary>
    public interface ITaskFinalExecutor
    {
        /// <summary>
        /// Execute TaskContext in Client env as IS_CLI_SERVICELOC
        /// </summary>
        void ExecuteQueueTask(TaskContext taskContext);
    }
}
