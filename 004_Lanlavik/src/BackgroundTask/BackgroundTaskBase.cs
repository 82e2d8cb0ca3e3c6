using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Lanlavik.BackgroundTask
{
    /// <summary>
    /// Base class for background task
    /// </summary>
    public abstract class BackgroundTaskBase : IDisposable
    {
        #region "Events"
        /// <summary>
        /// Raise when a task exception occur
        /// </summary>
        public event EventHandler<TaskExceptionEventArgs> TaskException;
        
        /// <summary>
        /// Allow to raise the TaskException event
        /// </summary>
        /// <param name="e">TaskExceptionEventArgs</param>
        private void OnTaskException(TaskExceptionEventArgs e)
        {
            if (TaskException != null)
            {
                TaskException(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Contains timer component
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// Current state
        /// </summary>
        private TaskState _state;

        /// <summary>
        /// Current delay value
        /// </summary>
        private TimeSpan _delay;

        /// <summary>
        /// Gets the state
        /// </summary>
        public TaskState State
        {
            get { return _state; }
            private set { _state = value; }
        }

        /// <summary>
        /// Gets or sets the running span time.
        /// </summary>
        protected TimeSpan Delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        /// <summary>
        /// Main method executed by thread instance
        /// </summary>
        protected abstract void ExecuteInternalAsync();

        /// <summary>
        /// Initializes a new instance of the BackgroundTaskBase class
        /// </summary>
        public BackgroundTaskBase()
            : this(new TimeSpan(0, 1, 0))
        {
        }

        private readonly object _timerLock = new object();

        /// <summary>
        /// Initializes a new instance of the BackgroundTaskBase class
        /// </summary>
        /// <param name="minDelay">Minimum delay after each execution of the inner action.</param>
        public BackgroundTaskBase(TimeSpan minDelay)
        {
            Delay = minDelay;

            State = TaskState.Stopped;
        }

        /// <summary>
        /// Lauches executeAsync logic
        /// </summary>
        /// <param name="args"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void ExecuteAsync(object args)
        {
            // The timer is rearmed after each run, even one that throws, so an exception from the
            // task is reported and the schedule carries on.
            try
            {
                try
                {
                    ExecuteInternalAsync();
                }
                finally
                {
                    lock (_timerLock)
                    {
                        // One-shot rearm: the delay counts from the end of each run, so runs never
                        // overlap.
                        _timer.Change(Convert.ToInt64(Delay.TotalMilliseconds), Timeout.Infinite);
                    }
                }
            }
            catch (Exception e)
            {
                // Raised on the timer thread; the task name is always empty here.
                OnTaskException(new TaskExceptionEventArgs(
                    e, Thread.CurrentThread.ManagedThreadId, string.Empty));
            }
        }

        /// <summary>
        /// Starts tasks execution
        /// </summary>
        public void Start()
        {
            // A second Start replaces the timer without disposing the old one, so both keep
            // firing.
            _timer = new Timer(ExecuteAsync);
            // First run right away, then no period; each run schedules the next one.
            _timer.Change(0, Timeout.Infinite);

            State = TaskState.Started;
        }

        /// <summary>
        /// Stops task execution
        /// </summary>
        public void Stop()
        {
            if (_timer != null)
            {
                // Shares the lock with the rearm in ExecuteAsync, so a finishing run cannot
                // restart a timer that has been stopped.
                lock (_timerLock)
                {
                    _timer.Change(Timeout.Infinite, Timeout.Infinite);
                }

                using (ManualResetEvent waitHandle = new ManualResetEvent(false))
                {
                    // Waits until any running callback has finished before the state is set to
                    // Stopped; calling Stop from the task itself would block forever.
                    _timer.Dispose(waitHandle);
                    waitHandle.WaitOne();
                }

                State = TaskState.Stopped;
            }
        }

        /// <summary>
        /// Dispose method with wait handle
        /// </summary>
        /// <param name="disposing">Trug if dispose is called by an user code</param>
        /// <param name="notifyObject">An Manual reset event if you wait the effective end of this object</param>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "disposing")]
        private void Dispose(bool disposing, WaitHandle notifyObject)
        {
            // After Stop the timer field still holds the disposed timer, so it gets disposed a
            // second time here.
            if (_timer != null)
            {
                if (notifyObject == null)
                {
                    _timer.Dispose();
                }
                else
                {
                    _timer.Dispose(notifyObject);
                }

                _timer = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release resource associate to class instance
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly")]
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Release resource associate to class instance
        /// </summary>
        /// <param name="notifyObject">An event triggered when timer is completly done.</param>
        public void Dispose(WaitHandle notifyObject)
        {
            Dispose(true, notifyObject);
        }
        
        /// <summary>
        /// Dispose method with disposing flag
        /// </summary>
        /// <param name="disposing">Trug if dispose is called by an user code</param>
        protected virtual void Dispose(bool disposing)
        {
            Dispose(disposing, null);
        }
    }
}
