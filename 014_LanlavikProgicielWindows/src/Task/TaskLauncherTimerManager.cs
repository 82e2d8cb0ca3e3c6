/*
 * Polls a task queue for one owner on a System.Timers.Timer. StartTimer copies the caller's
 * parameters into fields and starts the timer. On each tick, if the launcher is activated, it
 * pauses the timer, asks TaskLauncherManager.ExecuteQueueTasks for queued tasks matching those
 * fields and runs each one through TaskLauncher.ExecuteQueueTask. StopTimer and the tick's finally
 * block share _stateLock and _stopped, so a tick that finishes after StopTimer leaves the timer
 * off.
 */
using Lanlavik.Progiciel.Data.Task;
using Lanlavik.Progiciel.Task;
using System;
using System.Collections.Generic;
using System.Timers;
using Lanlavik.Data.Task;

namespace Lanlavik.Progiciel.Windows.Task
{
    public class TaskLauncherTimerManager : IDisposable
    {
        System.Timers.Timer _timer = new System.Timers.Timer();

        Guid _ownerId;
        AsynchronousTaskKind _asynchronousTaskKind;
        int _authorizeCount;
        TimeSpan _domainsCacheRefreshInterval;
        IEnumerable<Guid> _taskTypeIds;
        string _ownerName;
        IEnumerable<int> _ownerDomainIds;
        /// <summary>
        /// Stays null until StartTimer runs; a null value is sent to the queue query as false.
        /// </summary>
        bool? _isExclusive = null;
        readonly object _stateLock = new object();
        bool _stopped;

        public void StartTimer(TaskLauncherTimerManagerParameters param)
        {
            _asynchronousTaskKind = param.AsynchronousTaskKind;
            _ownerId = param.OwnerId;
            _timer.Interval = param.Interval;

            _authorizeCount = param.AuthorizeCount;
            _domainsCacheRefreshInterval = param.DomainsCacheRefreshInterval;
            _taskTypeIds = param.TaskTypeIds;
            _ownerDomainIds = param.OwnerDomainIds;
            _ownerName = param.OwnerName;
            _isExclusive = param.IsExclusive;

            _timer.Elapsed += _timer_Elapsed;
            // Clearing _stopped under the lock means a tick that was already running before an
            // earlier StopTimer can re-enable the timer only after this restart.
            lock (_stateLock)
            {
                _stopped = false;
                _timer.Start();
            }

        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {

            // When deactivated, the tick returns with the timer still enabled, so polling resumes
            // on the first tick after the launcher is activated again.
            if (!TaskLauncherDynamicParameterHelper.IsTaskLauncherActivated())
                return;

            // Pausing here keeps a slow batch from overlapping the next tick until the finally
            // block decides whether to restart.
            _timer.Enabled = false;

            try
            {
                IEnumerable<QueueTask> taskToExecutes = null;
                taskToExecutes = TaskLauncherManager.ExecuteQueueTasks(new GetQueueTasksToExecuteParameters()
                    {
                        AsynchronousTaskKind = _asynchronousTaskKind,
                        OwnerId = _ownerId,
                        AuthorizeCount = _authorizeCount,
                        DomainsCacheRefreshInterval = _domainsCacheRefreshInterval,
                        OwnerDomainIds = _ownerDomainIds,
                        TaskTypeIds = _taskTypeIds,
                        OwnerName = _ownerName,
                        IsExclusive = _isExclusive.HasValue ? _isExclusive.Value : false,
                    });

                if (taskToExecutes != null)
                {
                    foreach (QueueTask queueTask in taskToExecutes)
                    {
                        TaskLauncher.ExecuteQueueTask(queueTask);
                    }
                }
            }
            finally
            {
                // Runs even when a job throws, so polling resumes unless the timer was stopped.
                lock (_stateLock)
                {
                    if (!_stopped)
                        _timer.Enabled = true;
                }
            }
        }

        public void StopTimer()
        {
            lock (_stateLock)
            {
                // Setting this under the same lock as the re-enable check ensures a tick in flight
                // sees it before restarting the timer.
                _stopped = true;
                _timer.Stop();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
        }

        #endregion
    }
}
