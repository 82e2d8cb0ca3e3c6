/*
 * Reads the startup task settings and starts one TaskLauncherTimerManager for each parameter set.
 * Start builds the managers, keeps them in a list and starts each timer. Stop stops every manager
 * in that list. The static TaskParameters getter always returns exactly one parameter set. It also
 * writes a new OwnerId back to the settings when none is stored yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Windows.Task;

namespace Lanlavik.Progiciel.Windows.Task
{
    /// <summary>
    /// Class in charge to create all the TaskLauncherTimerManager whit the TaskParameters and start the timers
    /// </summary>
    public class TaskLauncherTimersManager
    {
        /// <summary>
        /// The TaskLauncherTimerManager list
        /// </summary>
        private List<TaskLauncherTimerManager> _taskLauncherTimerManagers;

        /// <summary>
        /// Constructor
        /// </summary>
        public TaskLauncherTimersManager()
        {
            this._taskLauncherTimerManagers = new List<TaskLauncherTimerManager>();
        }

        /// <summary>
        /// Start all the TaskLauncherTimerManager
        /// </summary>
        public void Start()
        {
            // Authenticate always returns true, so Start always proceeds.
            if (Authenticate())
            {
                var taskParametersCollection = TaskParameters;

                foreach (var taskParameters in taskParametersCollection)
                {
                    TaskLauncherTimerManager manager = new TaskLauncherTimerManager();

                    // Each manager is added to the list before its timer starts, so Stop can reach
                    // it.
                    _taskLauncherTimerManagers.Add(manager);

                    manager.StartTimer(taskParameters);
                }
            }
        }

        /// <summary>
        /// Retrieve the TaskParameters defined in the config Property Settings.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static System.Collections.ObjectModel.Collection<TaskLauncherTimerManagerParameters> TaskParameters
        {
            get
            {
                // This collection always ends up with the single Standard parameter set built
                // below.
                System.Collections.ObjectModel.Collection<TaskLauncherTimerManagerParameters> parameters = new System.Collections.ObjectModel.Collection<TaskLauncherTimerManagerParameters>();

                var timerManagerParameters = new TaskLauncherTimerManagerParameters();
                timerManagerParameters.AsynchronousTaskKind = AsynchronousTaskKind.Standard;
                timerManagerParameters.Interval = Parameters.Default.StartupTask.Interval.Value;
                // The stored value is taken as milliseconds; 60000 gives a one-minute refresh
                // interval.
                timerManagerParameters.DomainsCacheRefreshInterval = TimeSpan.FromMilliseconds(Parameters.Default.StartupTask.DomainsCacheRefreshInterval.Value);
                timerManagerParameters.AuthorizeCount = Parameters.Default.StartupTask.AuthorizeCount.Value;
                timerManagerParameters.OwnerName = Parameters.Default.StartupTask.OwnerName;
                timerManagerParameters.IsExclusive = Parameters.Default.StartupTask.IsExclusive;

                string taskTypeIds = Parameters.Default.StartupTask.TaskTypeIds;
                // When the setting is null or empty, TaskTypeIds is left unset.
                if (!string.IsNullOrEmpty(taskTypeIds))
                {
                    List<Guid> taskType = new List<Guid>();
                    // Entries are separated by semicolons. Each one must be a valid Guid, or the
                    // Guid constructor throws a FormatException, and an empty piece such as one
                    // from a trailing ";" is no exception.
                    string[] taskTypeIdsArray = taskTypeIds.Split(';');
                    for (int i = 0; i < taskTypeIdsArray.Length; i++)
                    {
                        taskType.Add(new Guid(taskTypeIdsArray[i]));
                    }
                    timerManagerParameters.TaskTypeIds = taskType;
                }

                string ownerDomainIds = Parameters.Default.StartupTask.OwnerDomainIds;
                // When the setting is null or empty, OwnerDomainIds is left unset.
                if (!string.IsNullOrEmpty(ownerDomainIds))
                {
                    List<int> ownerDomainIdList = new List<int>();
                    string[] taskTypeIdsArray = ownerDomainIds.Split(';');
                    for (int i = 0; i < taskTypeIdsArray.Length; i++)
                    {
                        // Parsing uses the invariant culture; "1;12" gives [1, 12]. A non-numeric
                        // entry throws a FormatException.
                        ownerDomainIdList.Add(int.Parse(taskTypeIdsArray[i], CultureInfo.InvariantCulture));
                    }
                    timerManagerParameters.OwnerDomainIds = ownerDomainIdList;
                }

                // A missing owner id is generated once and saved, so later reads of this property
                // reuse the same Guid.
                if (string.IsNullOrEmpty(Parameters.Default.StartupTask.OwnerId))
                {
                    Parameters.Default.StartupTask.OwnerId = Guid.NewGuid().ToString();
                    Parameters.Default.StartupTask.Save();
                }

                // The stored value must be a valid Guid string, or this constructor throws.
                timerManagerParameters.OwnerId = new Guid(Parameters.Default.StartupTask.OwnerId);

                parameters.Add(timerManagerParameters);

                return parameters;
            }
        } 

        /// <summary>
        /// Authenticate
        /// </summary>
        private static bool Authenticate()
        {
            return true;
        }

        /// <summary>
        /// Stop the TaskLauncherTimerManager
        /// </summary>
        public void Stop()
        {
            // Stops every manager created by Start; the list itself is not cleared.
            foreach (var timer in _taskLauncherTimerManagers)
            {
                timer.StopTimer();
            }
        }
    }
}
