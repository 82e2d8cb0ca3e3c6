namespace Lanlavik.Porc.Common.Startup
{
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Progiciel.Data.Task;
    using Lanlavik.Progiciel.Startup;

    /// <summary>
    /// Contract for Initialize Dummy or real application
    /// </summary>
    public interface IStartupInitializer
    {
        /// <summary>
        /// Initialize Domain 
        /// </summary>
        /// <returns></returns>
        bool InitializeDomain();

        /// <summary>
        /// After domain selection
        /// </summary>
        /// <param name="isVisualApplication">Indicates whether the startup application is Windows Application</param>
        /// <returns>The license status information</returns>
        BusinessResult<AfterDomainIsSelectedResult> AfterDomainIsSelected(bool isVisualApplication);

        /// <summary>
        /// source and target licence version is equal 
        /// </summary>
        /// <returns></returns>
        bool LicenceUpdated();

        /// <summary>
        /// Log Off
        /// </summary>
        /// <returns></returns>
        bool LogOff();

        /// <summary>
        /// Startup 
        /// </summary>
        void Startup();

        /// <summary>
        /// Builds the correct StartupManager depending on the StartupMode
        /// </summary>
        /// <param name="mode">Startup mode</param>
        void BuildStartupManager(StartupMode mode);

        /// <summary>
        /// Gets the username of the current user logged in
        /// </summary>
        string CurrentUserName { get; }

        /// <summary>
        /// Executes a specified task queue
        /// </summary>
        /// <param name="taskContext">Task context</param>
        /// <returns>Returns a BusinessResult true if the task has successfully been executed, false otherwise</returns>
        BusinessResult ExecuteQueueTask(TaskContext taskContext);
    }
}
