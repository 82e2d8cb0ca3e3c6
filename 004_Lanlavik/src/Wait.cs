namespace Lanlavik
{
    /// <summary>
    /// Access to the application's wait service (the progress shown during a long operation).
    /// </summary>
    public class Wait
    {
        private static IWaitService _defaultWaitService;

        /// <summary>The wait service of the application (by default one that shows nothing).</summary>
        public static IWaitService DefaultWaitService
        {
            get { return _defaultWaitService ?? (_defaultWaitService = new DefaultWaitService()); }
            set { _defaultWaitService = value; }
        }

        /// <summary>Shows the wait status of the wait service.</summary>
        public static void ShowWaitStatus()
        {
            DefaultWaitService.ShowWaitStatus();
        }
    }
}
