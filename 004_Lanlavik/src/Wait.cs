namespace Lanlavik
{
    /// <summary>
    /// Shows that the application is busy, through the wait service the host application sets
    /// (<see cref="DefaultWaitService"/>; without a host, a service that shows nothing).
    /// </summary>
    public class Wait
    {
        private static IWaitService _defaultWaitService = new DefaultWaitService();

        /// <summary>
        /// The wait service of the application.
        /// </summary>
        public static IWaitService DefaultWaitService
        {
            get { return _defaultWaitService; }
            set { _defaultWaitService = value ?? new DefaultWaitService(); }
        }

        /// <summary>
        /// The current status shown.
        /// </summary>
        public object Status
        {
            get { return DefaultWaitService.Status; }
            set { DefaultWaitService.Status = value; }
        }

        /// <summary>
        /// The current step of the progress.
        /// </summary>
        public int Position
        {
            get { return DefaultWaitService.Position; }
            set { DefaultWaitService.Position = value; }
        }

        /// <summary>
        /// Starts showing the wait, in the given mode, with its title and first status.
        /// </summary>
        public void Start(WaitDialogMode displayMode, WaitOptions options, int maximumStep, string title, object firstStatus)
        {
            DefaultWaitService.Start(displayMode, options, maximumStep, title, firstStatus);
        }

        /// <summary>
        /// Starts showing the wait with its title and first status.
        /// </summary>
        public void Start(WaitOptions options, int maximumStep, string title, object firstStatus)
        {
            DefaultWaitService.Start(options, maximumStep, title, firstStatus);
        }

        /// <summary>
        /// Moves the progress the given number of steps on.
        /// </summary>
        public void Progress(int step)
        {
            DefaultWaitService.Progress(step);
        }

        /// <summary>
        /// Moves the progress one step on.
        /// </summary>
        public void ProgressOne()
        {
            DefaultWaitService.ProgressOne();
        }

        /// <summary>
        /// Stops showing the wait.
        /// </summary>
        public void Stop()
        {
            DefaultWaitService.Stop();
        }

        /// <summary>
        /// Shows the busy state until <see cref="DisableWaitStatus"/>.
        /// </summary>
        public static void EnableWaitStatus()
        {
            DefaultWaitService.EnableWaitStatus();
        }

        /// <summary>
        /// Ends the busy state shown by <see cref="EnableWaitStatus"/>.
        /// </summary>
        public static void DisableWaitStatus()
        {
            DefaultWaitService.DisableWaitStatus();
        }

        /// <summary>
        /// Shows the busy state until the application is idle again.
        /// </summary>
        public static void ShowWaitStatus()
        {
            DefaultWaitService.ShowWaitStatus();
        }
    }
}
