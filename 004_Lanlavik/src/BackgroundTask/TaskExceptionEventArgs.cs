using System;

namespace Lanlavik.BackgroundTask
{
    /// <summary>
    /// Represent EventArgs sent when a task exception is raised
    /// </summary>
    public class TaskExceptionEventArgs : EventArgs
    {
        public TaskExceptionEventArgs(Exception ex, int threadId, string taskName)
        {
            Exception = ex;
            ThreadId = threadId;
            TaskName = taskName;
        }

        /// <summary>
        /// Gets or sets the exception raised
        /// </summary>
        public Exception Exception { get; set; }
        
        /// <summary>
        /// Gets or sets the thread Id
        /// </summary>
        public int ThreadId { get; set; }

        /// <summary>
        /// Gets or sets the Task name
        /// </summary>
        public string TaskName { get; set; }
    }
}
